/*
 * Routes UI button actions by numeric id to scene loads, dialogs, sound muting, letter hints,
 * level paging and coin grants. Each target component is looked up by object name, or by the
 * DialogBoxManager tag, at the moment of the click. The one-argument overload handles plain
 * actions. The two-argument overload also passes a uid for actions tied to a specific letter,
 * level or coin pack. Ids without a branch in either overload do nothing. Several branches read
 * PlayerPrefs flags to decide between staying in the current scene and loading another.
 */
using UnityEngine;

public class OnClickListener : MonoBehaviour
{
	public string completedOption_Name;
	
	public string showWinnerScreenOption_Name;
	
	public string appUrl_esp = "https://play.google.com/store/apps/details?id=com.example.four_foto_esp";
	public string appUrl_eng = "https://play.google.com/store/apps/details?id=com.example.four_foto_eng";
	public string appUrl_rus = "https://play.google.com/store/apps/details?id=com.example.four_foto";
	
	/// <summary>
	/// Granted by action 26, which also confirms the gift with Bonus. Action 29 grants
	/// rewardMoneyAmount without touching Bonus.
	/// </summary>
	public int giftMoneyAmount = 90;
	public int rewardMoneyAmount = 30;
	
	public void DoAction(int _id)
	{
		if (_id == 1)
		{
			// Enters the game scene only when the completed flag exists and equals 0. A missing
			// key is treated like a completed game, so the game-completed label is shown instead.
			if(PlayerPrefs.HasKey(completedOption_Name) && PlayerPrefs.GetInt(completedOption_Name) == 0)
			{
				Application.LoadLevel("GameScene");
			}
			else
			{
				GameObject.Find("GameCompletedLabel").GetComponent<GameCompleted>().ShowLabel();
			}
				
		}
		else if (_id == 2)
		{
			Application.LoadLevel("LevelsScene");
		}
		else if (_id == 3)
		{
			Application.LoadLevel("UnityAdsScene");
		}
		else if (_id == 4)
		{
			Application.LoadLevel("AboutScene");
		}
		else if (_id == 5)
		{
			GameObject.Find("Sound").GetComponent<Sound>().SetMute(false);
		}
		else if (_id == 6)
		{
			GameObject.Find("Sound").GetComponent<Sound>().SetMute(true);
		}
		else if (_id == 7)
		{
			GameObject.FindGameObjectWithTag("DialogBoxManager").GetComponent<DialogBoxManager>().ShowDialog("AppRate");
		}
		else if (_id == 8)
		{
			// Opens the store page held in appUrl_rus and closes the current dialog. Actions 27
			// and 28 open the other two pages and close nothing.
			Application.OpenURL(appUrl_rus);
			GameObject.FindGameObjectWithTag("DialogBoxManager").GetComponent<DialogBoxManager>().DeactivateDialog();
		}
		else if (_id == 9)
		{
			GameObject.FindGameObjectWithTag("DialogBoxManager").GetComponent<DialogBoxManager>().DeactivateDialog();
		}
		else if (_id == 10)
		{
			Application.LoadLevel("MainMenuScene");
		}
		else if (_id == 11)
		{
			GameObject.Find("StarManager").GetComponent<StarManager>().PrevPage();
		}
		else if (_id == 12)
		{
			GameObject.Find("StarManager").GetComponent<StarManager>().NextPage();
		}
		else if (_id == 14)
		{
			GameObject.FindGameObjectWithTag("DialogBoxManager").GetComponent<DialogBoxManager>().ShowDialog("OpenLetter");
		}
		else if (_id == 15)
		{
			GameObject.Find("KeysPanel").GetComponent<DeleteKeyLetter>().DeleteLetter();
		}
		else if (_id == 18)
		{
			GameObject.Find("WordPanel").GetComponent<OpenWordLetter>().OpenLetter();
			GameObject.Find("Protect").GetComponent<Protect>().ObserveClick();
			GameObject.FindGameObjectWithTag("DialogBoxManager").GetComponent<DialogBoxManager>().DeactivateDialog();
		}
		else if (_id == 19)
		{
			GameObject.Find("KeysPanel").GetComponent<DeleteKeyLetter>().RemoveLetter();
			GameObject.Find("Protect").GetComponent<Protect>().ObserveClick();
			GameObject.FindGameObjectWithTag("DialogBoxManager").GetComponent<DialogBoxManager>().DeactivateDialog();
		}
		else if (_id == 21)
		{
			// While the winner-screen counter is below 2, the next level is loaded in place and
			// the winner screen and dialog are closed. A missing key, or a value of 2 or more,
			// sends the player to the levels scene.
			if(PlayerPrefs.HasKey(showWinnerScreenOption_Name) && PlayerPrefs.GetInt(showWinnerScreenOption_Name) < 2)
			{
				GameObject.Find("WinnerScreen").GetComponent<WinnerScreen>().HideWinnerScreen();
				GameObject.Find("LevelLoader").GetComponent<LevelLoader2>().LoadLevel();
				GameObject.FindGameObjectWithTag("DialogBoxManager").GetComponent<DialogBoxManager>().DeactivateDialog();
			}
			else
			{
				Application.LoadLevel("LevelsScene");
			}
		}
		else if (_id == 22)
		{
			// Leaving an unfinished game records value 6 for the current level, unlocks blocked
			// levels and shows an interstitial before loading the main menu. Once the game is
			// completed, it only loads the menu.
			if(PlayerPrefs.HasKey(completedOption_Name) && PlayerPrefs.GetInt(completedOption_Name) == 0)
			{
				int level = GameObject.Find("LevelLoader").GetComponent<LevelLoader2>().GetLevelNum();
				GameObject.Find("WinnerScreen").GetComponent<Achievements>().SaveAchievements(level, 6);
				GameObject.Find("WinnerScreen").GetComponent<Achievements>().OpenBlockedLevels();
				GameAds.Instance.ShowAdsInterstitial();
				Application.LoadLevel("MainMenuScene");
			}
			else
			{
				Application.LoadLevel("MainMenuScene");
			}
		}
		else if (_id == 23)
		{
			GameObject.FindGameObjectWithTag("DialogBoxManager").GetComponent<DialogBoxManager>().DeactivateDialog();
			// The level number is read before SetNextLevel. This way the achievement is saved for
			// the level being skipped, not for the one that replaces it.
			LevelLoader2 levelLoader = GameObject.Find("LevelLoader").GetComponent<LevelLoader2>();
			int level = levelLoader.GetLevelNum();
			GameObject.Find("WinnerScreen").GetComponent<Achievements>().SaveAchievements(level, 6);
			GameObject.Find("WinnerScreen").GetComponent<Achievements>().OpenBlockedLevels();
			levelLoader.SetNextLevel();
			levelLoader.LoadLevel();
		}
		else if (_id == 24)
		{
			GameObject.FindGameObjectWithTag("DialogBoxManager").GetComponent<DialogBoxManager>().ShowDialog("SkipLevel");
		}
		else if (_id == 25)
		{
			GameObject.FindGameObjectWithTag("DialogBoxManager").GetComponent<DialogBoxManager>().DeactivateDialog();
			// The open dialog is closed before BuyCoins is shown, so the coin shop replaces it
			// rather than stacking on top.
			GameObject.FindGameObjectWithTag("DialogBoxManager").GetComponent<DialogBoxManager>().ShowDialog("BuyCoins");
		}
		else if (_id == 26)
		{
			GameObject.FindGameObjectWithTag("DialogBoxManager").GetComponent<DialogBoxManager>().DeactivateDialog();
			GameObject.Find("GameMoney").GetComponent<Money>().AddMoney(giftMoneyAmount);
			GameObject.Find("Bonus").GetComponent<Bonus>().GiftConfirmed();
		}
		else if (_id == 27)
		{
			Application.OpenURL(appUrl_eng);
		}
		else if (_id == 28)
		{
			Application.OpenURL(appUrl_esp);
		}
		else if (_id == 29)
		{
			GameObject.FindGameObjectWithTag("DialogBoxManager").GetComponent<DialogBoxManager>().DeactivateDialog();
			GameObject.Find("GameMoney").GetComponent<Money>().AddMoney(rewardMoneyAmount);
		}
		
		
	}
	
	/// <summary>
	/// Actions that need a target identifier arrive here. The meaning of _uid depends on _id: a
	/// letter for 13 and 17, a level for 16, and a coin pack for 20.
	/// </summary>
	public void DoAction(int _id, int _uid)
	{
		if (_id == 13)
		{
			GameObject.Find("WordPanel").GetComponent<Word>().SetWordLetter(_uid);
		}
		else if (_id == 16)
		{
			GameObject.Find("SelectLevel").GetComponent<SelectLevel>().SetLevel(_uid);
		}
		else if (_id == 17)
		{
			GameObject.Find("WordPanel").GetComponent<Word>().SetCursor(_uid);
		}
		else if (_id == 20)
		{
			GameObject.FindGameObjectWithTag("DialogBoxManager").GetComponent<DialogBoxManager>().DeactivateDialog();
			// The dialog is closed before the purchase starts for the pack chosen by _uid.
			GameObject.Find("PurchaseCoins").GetComponent<PurchaseCoins>().Purchase(_uid);
		}
	}
	
}
