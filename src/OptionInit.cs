/*
 * Seeds PlayerPrefs with defaults for every saved setting and writes only keys that are absent, so
 * existing progress survives. In Awake this runs on every start when forcedInit is set, and
 * otherwise only when the level-number key is missing, which marks a first run. OnEnable repeats
 * that first-run check after the application returns from a pause.
 */
using System;
using UnityEngine;

public class OptionInit : MonoBehaviour
{
	public string muteOption_Name;
	public string moneySumOption_Name;
	public string levelNumOption_Name;
	public string achievementsStrOption_Name;
	public string blockedLevelsOption_Name;
	
	public string completedOption_Name;
	public string bonusOnOption_Name;
	
	public string showWinnerScreenOption_Name;
	public string levelPageOption_Name;
	public string lastPlayDateOption_Name;
	public string countShowAdsOption_Name;
	public string lastDisableAdDateOption_Name;
	public string permanentDisableAdsOption_Name;
	
	/// <summary>
	/// Sets the length of the default achievements string, one character per level.
	/// </summary>
	public int countLevels = 150;
	
	public int startMoney = 300;
	
	/// <summary>
	/// Even when forced, InitOptions only fills in missing keys and never overwrites stored values.
	/// </summary>
	public bool forcedInit;

	void Awake()
	{
		if(forcedInit)
		{
			InitOptions();
		}
		else
		{
			if(!PlayerPrefs.HasKey(levelNumOption_Name))
			{
				InitOptions();
			}
		}
	}
	
	private void InitOptions()
	{
		if(!PlayerPrefs.HasKey(muteOption_Name))
		{
			PlayerPrefs.SetInt(muteOption_Name, 0);
		}
		if(!PlayerPrefs.HasKey(moneySumOption_Name))
		{
			PlayerPrefs.SetInt(moneySumOption_Name, startMoney);
		}
		if(!PlayerPrefs.HasKey(levelNumOption_Name))
		{
			PlayerPrefs.SetInt(levelNumOption_Name, 1);
		}
		if(!PlayerPrefs.HasKey(achievementsStrOption_Name))
		{
			PlayerPrefs.SetString(achievementsStrOption_Name, GetDefaultAchievementsStr());
		}
		if(!PlayerPrefs.HasKey(blockedLevelsOption_Name))
		{
			PlayerPrefs.SetInt(blockedLevelsOption_Name, 0);
		}
		if(!PlayerPrefs.HasKey(completedOption_Name))
		{
			PlayerPrefs.SetInt(completedOption_Name, 0);
		}
		if(!PlayerPrefs.HasKey(bonusOnOption_Name))
		{
			PlayerPrefs.SetInt(bonusOnOption_Name, 0);
		}
		if(!PlayerPrefs.HasKey(showWinnerScreenOption_Name))
		{
			PlayerPrefs.SetInt(showWinnerScreenOption_Name, 0);
		}
		if(!PlayerPrefs.HasKey(levelPageOption_Name))
		{
			PlayerPrefs.SetInt(levelPageOption_Name, 1);
		}
		if(!PlayerPrefs.HasKey(lastPlayDateOption_Name))
		{
			PlayerPrefs.SetString(lastPlayDateOption_Name, DateTime.Now.ToString());
		}
		if(!PlayerPrefs.HasKey(countShowAdsOption_Name))
		{
			PlayerPrefs.SetInt(countShowAdsOption_Name, 0);
		}
		if(!PlayerPrefs.HasKey(lastDisableAdDateOption_Name))
		{
			// The default is two days before today, so the last ad-disable date starts out in the
			// past.
			PlayerPrefs.SetString(lastDisableAdDateOption_Name, DateTime.Today.AddDays(-2).ToString());
		}
		if(!PlayerPrefs.HasKey(permanentDisableAdsOption_Name))
		{
			PlayerPrefs.SetInt(permanentDisableAdsOption_Name, 0);
		}
		
		// A single Save call writes all the defaults set above at once.
		PlayerPrefs.Save();
	}
	
	/// <summary>
	/// Returns one character per level, with '1' for every 25th level and '0' for the rest. With
	/// 150 levels that gives '1' at indexes 24, 49, 74, 99, 124 and 149. The string starts as null,
	/// and null + "0" yields "0". A countLevels of 0 therefore returns null.
	/// </summary>
	private string GetDefaultAchievementsStr()
	{
		string achievementsStr = null;
		for (int index = 0; index < countLevels; index++)
		{
			if (((index + 1) % 25) == 0)
			{
				achievementsStr = achievementsStr + "1";
			}
			else
			{
				achievementsStr = achievementsStr + "0";
			}
		}
		return achievementsStr;
	}
	
	/// <summary>
	/// Set when the application is paused, then cleared by the next OnEnable before it rechecks the
	/// first-run key.
	/// </summary>
	private bool pausedGlobal;
	public void OnApplicationPause(bool paused)
	{
	  if (paused)
	    pausedGlobal = true;
	}
	
	public void OnEnable()
	{
		if (pausedGlobal)
	  	{
		    pausedGlobal = false;
			if(!PlayerPrefs.HasKey(levelNumOption_Name))
			{
				InitOptions();
			}
	  	}
	}
	
	
}
