/*
 * Runs a timed reward for each level. When the bonus option in PlayerPrefs is 1, StartCountdown
 * begins a gold phase. Update then drops it to silver once the remaining time reaches timeAdd,
 * next to a 60-second bronze phase, and finally to no medal. At each step it swaps textures on
 * named scene objects and updates bonusMoney and achievementIndex. SetBonusTime must run before
 * StartCountdown, because it computes bonusTime and timeAdd. Awake can hold the countdown behind a
 * gift dialog until GiftConfirmed restarts it. Other code reads the result through the getters and
 * halts it with StopTimer.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class Bonus : MonoBehaviour {
	
	private const int TOP_BONUS = 5;
	private const int BOTTOM_BONUS = 3;
	private const int ACH_VIP = 5;
	private const int ACH_RICH = 4;
	private const int ACH_SLOW = 3;
	private const int ACH_NOBONUS = 2;
	
	public string bonusOnOption_Name;
	public string lastPlayDateOption_Name;
	public float timeThinking;
	
	public string endTimeSnd_Name;
	
	public string goldProgress;
	public string bronzeProgress;
	public string plus5Tex_Name;
	public string plus3Tex_Name;
	public string plus0Tex_Name;
	public string plus5Tex2_Name;
	public string plus3Tex2_Name;
	public string plus0Tex2_Name;
	public string medalGold;
	public string medalSilver;
	public string medalBronze;
	public string noMedal;
	
	public string completedOption_Name;
	public int skipDelay = 5;
	
	private int isBonusOn;
	/// <summary>
	/// Length of the silver window, and the remaining time at which gold turns into silver.
	/// </summary>
	private float timeAdd;
	private float bonusTime;
	private bool isBonusTime;
	private int achievementIndex;
	private int bonusMoney;
	/// <summary>
	/// Makes the gold-to-silver switch in Update run only once per countdown.
	/// </summary>
	private bool isBonusSet;
	private bool isBronzeTime;
	
	/// <summary>
	/// While false, StartCountdown does nothing; Awake clears it when the gift dialog is shown.
	/// </summary>
	private bool giftIsConfirmed = true;
	
	void Awake() {
		
		// With no stored key this equals the current time, so the gap is near zero, no gift is
		// offered and nothing is saved.
		DateTime datePreviousPlaying = DateTime.Now;
		if(PlayerPrefs.HasKey(lastPlayDateOption_Name)) {
			datePreviousPlaying = DateTime.Parse(PlayerPrefs.GetString(lastPlayDateOption_Name));
		}
		DateTime dateNow = DateTime.Now;
		// A stored date later than now skips both the gift and the rewrite of the date.
		if(DateTime.Compare(datePreviousPlaying, dateNow) <= 0) {
			if((dateNow - datePreviousPlaying).TotalDays > 1) {
				giftIsConfirmed = false;
				GameObject.FindGameObjectWithTag("DialogBoxManager").GetComponent<DialogBoxManager>().ShowDialog("Gift");
			}
			
			// The date is only rewritten when the key already exists.
			if(PlayerPrefs.HasKey(lastPlayDateOption_Name)) {
				PlayerPrefs.SetString(lastPlayDateOption_Name, dateNow.ToString());
				PlayerPrefs.Save();
			}
		}
	}
	
	public void GiftConfirmed() {
		giftIsConfirmed = true;
		StartCountdown();
	}
	
	public void SetBonusTime(int _length) {
		if(PlayerPrefs.HasKey(bonusOnOption_Name)) {
			isBonusOn = PlayerPrefs.GetInt(bonusOnOption_Name);
		}
		
		// The skip-level controls stay hidden until the SkipLevel coroutine turns them back on.
		GameObject.Find("SkipLevel").GetComponent<DisplayTexture>().enabled = false;
		GameObject.Find("SkipLevelBtn").GetComponent<ButtonGeneric>().enabled = false;
		
		if(isBonusOn == 0) {
			achievementIndex = ACH_NOBONUS;
		}
		else if(isBonusOn == 1) {
			// Example: _length 8 and timeThinking 10 give timeAdd 6 and bonusTime 10 + 10 + 6 =
			// 26, so gold lasts 20 seconds and silver lasts 6.
			timeAdd = _length * 0.75f;
			bonusTime = timeThinking + _length * 1.25f + timeAdd;
		}
	}
	
	public void StartCountdown() {
		if(!giftIsConfirmed) {
			return;
		}
		
		if(PlayerPrefs.HasKey(bonusOnOption_Name)) {
			isBonusOn = PlayerPrefs.GetInt(bonusOnOption_Name);
		}
		
		if(isBonusOn == 1) {
			GameObject.Find("BonusAward").GetComponent<DisplayTexture>().SetTexture(plus5Tex_Name);
			GameObject.Find("BonusAward").GetComponent<DisplayTexture>().enabled = true;
			
			GameObject.Find("TimeBar").GetComponent<ProgressBar>().SetTexture(goldProgress);
			GameObject.Find("TimeBar").GetComponent<ProgressBar>().enabled = true;
			GameObject.Find("TimeBar").GetComponent<ProgressBar>().StartTimer(bonusTime);
			
			GameObject.Find("BonusCoins").GetComponent<DisplayTextureAnimated>().SetTexture(plus5Tex2_Name);
			GameObject.Find("Completed").GetComponent<DisplayTextureAnimated>().SetTexture(medalGold);
			
			bonusMoney = TOP_BONUS;
			achievementIndex = ACH_VIP;
			isBonusTime = true;
			
			// Writes 0 back, so the next read of the option finds the bonus off.
			if(PlayerPrefs.HasKey(bonusOnOption_Name)) {
				PlayerPrefs.SetInt(bonusOnOption_Name, 0);
				PlayerPrefs.Save();
			}
		}
		else if(isBonusOn == 0) {
			isBonusTime = false;
			GameObject.Find("BonusAward").GetComponent<DisplayTexture>().enabled = false;
			GameObject.Find("TimeBar").GetComponent<ProgressBar>().enabled = false;
			GameObject.Find("Completed").GetComponent<DisplayTextureAnimated>().SetTexture(noMedal);
			// With the bonus off, the skip-level controls only reappear after skipDelay when the
			// completed option is stored as 0.
			if(PlayerPrefs.HasKey(completedOption_Name)) {
				if(PlayerPrefs.GetInt(completedOption_Name) == 0) {
					StartCoroutine("SkipLevel");
				}
			}
		}
	}
	
	private IEnumerator SkipLevel() {
		yield return new WaitForSeconds(skipDelay);
		GameObject.Find("SkipLevel").GetComponent<DisplayTexture>().enabled = true;
		GameObject.Find("SkipLevelBtn").GetComponent<ButtonGeneric>().enabled = true;
	}
	
	void Update() {
		// This uses the in-memory value, so the countdown keeps running after StartCountdown has
		// stored 0.
		if(isBonusOn == 1){
			if(isBonusTime) {
				bonusTime -= Time.deltaTime;
				if(bonusTime <= timeAdd) {
					if(!isBonusSet) {
						GameObject.Find("BonusAward").GetComponent<DisplayTexture>().SetTexture(plus3Tex_Name);
						
						GameObject.Find("BonusCoins").GetComponent<DisplayTextureAnimated>().SetTexture(plus3Tex2_Name);
						GameObject.Find("Completed").GetComponent<DisplayTextureAnimated>().SetTexture(medalSilver);
						
						achievementIndex = ACH_RICH;
						bonusMoney = BOTTOM_BONUS;
						
						isBonusSet = true;
					}
				}
				// Can run in the same frame as the silver switch when one large deltaTime passes
				// both thresholds.
				if(bonusTime <= 0.0f) {
					bonusTime = 0.0f;
					
					isBonusTime = false;
					isBonusSet = false;
					
					// Bronze pays 1 coin and restarts the bar with a fixed 60-second timer.
					bonusMoney = 1;
					isBronzeTime = true;
					bonusTime = 60.0f;
					
					GameObject.Find("BonusAward").GetComponent<DisplayTexture>().SetTexture(plus0Tex_Name);
					
					GameObject.Find("TimeBar").GetComponent<ProgressBar>().SetTexture(bronzeProgress);
					GameObject.Find("TimeBar").GetComponent<ProgressBar>().StartTimer(bonusTime);
					
					GameObject.Find("BonusCoins").GetComponent<DisplayTextureAnimated>().SetTexture(plus0Tex2_Name);
					GameObject.Find("Completed").GetComponent<DisplayTextureAnimated>().SetTexture(medalBronze);
					
					achievementIndex = ACH_SLOW;
				}
			}
			else if(isBronzeTime) {
				bonusTime -= Time.deltaTime;
				// When bronze runs out, the medal is removed and the skip-level controls are shown
				// after skipDelay.
				if(bonusTime <= 0.0f) {
					bonusTime = 0.0f;
					
					isBronzeTime = false;
					
					GameObject.Find("Sound").GetComponent<Sound>().PlaySound(endTimeSnd_Name);
					GameObject.Find("BonusAward").GetComponent<DisplayTexture>().enabled = false;
					GameObject.Find("Completed").GetComponent<DisplayTextureAnimated>().SetTexture(noMedal);
					
					StartCoroutine("SkipLevel");
					
					GameObject.Find("TimeBar").GetComponent<ProgressBar>().enabled = false;
					
					achievementIndex = ACH_NOBONUS;
				}
			}
		}
	}
	
	/// <summary>
	/// Stops counting without resetting bonusMoney or achievementIndex, so the getters still report
	/// the phase reached when the level ended.
	/// </summary>
	public void StopTimer() {
		isBonusTime = false;
		isBonusSet = false;
		isBronzeTime = false;
		
		GameObject.Find("TimeBar").GetComponent<ProgressBar>().StopTimer();
	}
	
	public bool IsBonusTime() {
		return isBonusTime;
	}
	
	public bool IsBronzeTime() {
		return isBronzeTime;
	}
	
	public int GetBonusMoney() {
		return bonusMoney;
	}
	
	public int GetAchievement() {
		return achievementIndex;
	}
}
