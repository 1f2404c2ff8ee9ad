/*
 * Keeps the player's coin balance in memory and copies it to PlayerPrefs after every change, but
 * only when the stored key already exists. Start loads the saved balance over the inspector value.
 * Spending and earning both refresh the on-screen counter when an object named DrawWindowMoney is
 * present.
 */
using System;
using UnityEngine;

public class Money : MonoBehaviour
{
	public int money;
	public string moneySumOption_Name;
	
	public string coinsSound;
	
	public int videoRewardedMoney = 30;
	
	/// <summary>
	/// AddMoney clamps to this cap after adding, so 9990 + 30 is stored and drawn as 9999.
	/// </summary>
	private const int MAX_MONEY = 9999;
	
	private void Start()
	{
		if(PlayerPrefs.HasKey(moneySumOption_Name))
		{
			money = PlayerPrefs.GetInt(moneySumOption_Name);
		}
	}
	
	/// <summary>
	/// Deducts and returns true only when the balance covers the cost. Otherwise it leaves money
	/// unchanged, opens the NoMoney dialog and returns false, so callers must act only on true. A
	/// cost of 0 always succeeds.
	/// </summary>
	public bool SubtractMoney(int _money)
	{
		bool moneyReady = false;
		if(money >= _money)
		{
			money = money - _money;
			if(GameObject.Find("DrawWindowMoney"))
			{
				GameObject.Find("DrawWindowMoney").GetComponent<DrawNumber>().DrawValue(money);
			}
			if(PlayerPrefs.HasKey(moneySumOption_Name))
			{
				PlayerPrefs.SetInt(moneySumOption_Name, money);
				PlayerPrefs.Save();
			}
			moneyReady = true;
		}
		else
		{
			GameObject.FindGameObjectWithTag("DialogBoxManager").GetComponent<DialogBoxManager>().ShowDialog("NoMoney");
		}
		return moneyReady;
	}
	
	public void AddRewardedMoney()
	{
		AddMoney(videoRewardedMoney);
	}
	
	public void AddMoney(int _money)
	{
		money = money + _money;
		// The coin sound plays before the cap is applied, so it still plays when the balance is
		// already at the maximum.
		if(GameObject.Find("Sound") && (coinsSound != null && !coinsSound.Equals(String.Empty)))
		{
			GameObject.Find("Sound").GetComponent<Sound>().PlaySound(coinsSound);
		}
		if(money > MAX_MONEY)
		{
			money = MAX_MONEY;
		}
		if(PlayerPrefs.HasKey(moneySumOption_Name))
		{
			PlayerPrefs.SetInt(moneySumOption_Name, money);
			PlayerPrefs.Save();
		}
		if(GameObject.Find("DrawWindowMoney"))
		{
			GameObject.Find("DrawWindowMoney").GetComponent<DrawNumber>().DrawValue(money);
		}
	}
}
