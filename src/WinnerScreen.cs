using UnityEngine;
using System.Collections;

public class WinnerScreen : MonoBehaviour {

	public GameObject blockScreen;
	public GameObject rightLabel;
	public GameObject coinsAmount;
	public GameObject bonusLabel;
	public GameObject bonusCoinsAmount;
	public GameObject completedLabel;
	public GameObject buttonNext;
	public GameObject buttonExit;

	public GameObject loadingLabel;

	// имена аплодисаментов
	public string applause1_Name;
	public string applause2_Name;
	public string applause3_Name;
	public string applause4_Name;	
	public string completedOption_Name;	
	
	private string applause;
	private int awardMoney = 5;
	
	public int numLevelForAppRate = 25;

	public void ShowWinnerScreen(bool _show) {
		// переключить надпись на кнопке слов в нерабочее состояние
		GameObject.Find("WordPanel").GetComponent<Word> ().SetWordDontClickable ();

		// показать меняющиеся этикетки
		StartCoroutine ("DisplayAnimatedLabels");
	}

	// поочередный показ надписей победного экрана
	// вызывается из WinnerScreen.ShowWinnerScreen
	private IEnumerator DisplayAnimatedLabels() {
		// проверить был ли набран бонус за время
		Bonus bonus = GameObject.Find ("Bonus").GetComponent<Bonus>();
		bool isBonus = bonus.IsBonusTime ();
		bool isBronze = bonus.IsBronzeTime ();
		
		// остановить таймер
		bonus.StopTimer();
		
		// заблокировать игровую сцену, кроме победного экрана
		blockScreen.GetComponent<BlockScreen> ().enabled = true;
		
		//затенить кнопки-слова
		GameObject.Find("WordPanel").GetComponent<WordFrame>().SetGrayFrame(true);
		
		yield return new WaitForSeconds(0.2f);
		
		rightLabel.GetComponent<DisplayTextureAnimated>().enabled = true;		
		
		yield return new WaitForSeconds(0.7f);
		
		// если уровень не проходился еще, то начислить монетки		
		if (PlayerPrefs.HasKey (completedOption_Name) && PlayerPrefs.GetInt(completedOption_Name)==0)
		{						
			coinsAmount.GetComponent<DisplayTextureAnimated>().enabled = true;
			
			// количество монеток
			Money money = GameObject.Find ("GameMoney").GetComponent<Money>();
			
			money.AddMoney(awardMoney);
			
			yield return new WaitForSeconds(0.7f);
			
			// если был набран бонус за время можно заработать дополнительные монетки
			if(isBonus || isBronze) {
				bonusLabel.GetComponent<DisplayTextureAnimated>().enabled = true;			
				
				bonusCoinsAmount.GetComponent<DisplayTextureAnimated>().enabled = true;
				
				// дополнительное вознаграждение
				int bonusMoney = bonus.GetBonusMoney();
				
				money.AddMoney(bonusMoney);
				
				yield return new WaitForSeconds(0.7f);
			}
		}			
		
		completedLabel.GetComponent<DisplayTextureAnimated>().enabled = true;	
		
		yield return new WaitForSeconds(0.6f);
		
		// проиграть случайные аплодисменты в момент окончания сцены
		GameObject.Find("Sound").GetComponent<Sound>().PlaySound(applause);		

		int numLevel = GameObject.Find ("LevelLoader").GetComponent<LevelLoader2> ().GetLevelNum();

		// сохранить результаты уровня (если уровень в первый раз, то разблокировать следующий уровень)
		SaveAchievement ();

		// если уровень для оценки, то вывести окно с предложением оценить приложение в Google Play 
		if(numLevel==numLevelForAppRate) {
			yield return new WaitForSeconds(1.0f);

			// вывести окно с предложением оценить игру в Google Play
			GameObject.FindGameObjectWithTag("DialogBoxManager").GetComponent<DialogBoxManager>().ShowDialog("AppRate");
		}
		else {
			// вывести полноэкранную рекламу	
			GameAds.Instance.ShowAdsInterstitial();
		}

		yield return new WaitForSeconds(1.0f);

		// показать кнопки с переходами
		ShowButtonsToContinue ();
	}

	// убрать с экрана окно и все надписи в нем
	public void HideWinnerScreen () {
		rightLabel.GetComponent<DisplayTextureAnimated>().enabled = false;
		coinsAmount.GetComponent<DisplayTextureAnimated>().enabled = false;
		bonusLabel.GetComponent<DisplayTextureAnimated>().enabled = false;
		bonusCoinsAmount.GetComponent<DisplayTextureAnimated>().enabled = false;
		completedLabel.GetComponent<DisplayTextureAnimated>().enabled = false;
		
		// убрать кнопки перехода со сцены
		buttonNext.GetComponent<ButtonGeneric>().enabled = false;
		buttonExit.GetComponent<ButtonGeneric>().enabled = false;
		
		// выключить блокировку всей игровой сцены
		blockScreen.GetComponent<BlockScreen> ().enabled = false;
	}

	// сохранить результаты уровня (если уровень в первый раз, то разблокировать следующий уровень)
	private void SaveAchievement() {
		// получить объект управления уровнями
		LevelLoader2 levelLoader = GameObject.Find("LevelLoader").GetComponent<LevelLoader2>();

		int curLevelNum  = levelLoader.GetLevelNum();
		
		//получить результат в баллах
		int achievement  = GameObject.Find("Bonus").GetComponent<Bonus>().GetAchievement();
		
		// если данный уровень заходился впервые, то разблокировать следующий
		if (PlayerPrefs.HasKey (completedOption_Name) && PlayerPrefs.GetInt(completedOption_Name)==0) {
			// записать данные уровня в таблицу допустимых уровней
			GetComponent<Achievements>().SaveAchievements(curLevelNum, achievement);
			
			// разблокировать уровни
			GetComponent<Achievements>().OpenBlockedLevels();
			
			// определить следующий уровень
			levelLoader.SetNextLevel();
		}
		else {
			// определить лучший результат по звездам
			int levelAchievementIndex = GameObject.Find ("WinnerScreen").GetComponent<Achievements>().GetAchievement(curLevelNum);
			
			if (levelAchievementIndex < achievement) {
				// записать данные уровня в таблицу достижений
				GetComponent<Achievements>().SaveAchievements(curLevelNum, achievement);
			}
		}		
	}
	
	// установить флаги на воспроизведение аплодисментов
	public void SetApplause(int _applauseIndex) {
		switch(_applauseIndex) {
			case 0: applause = null; 		break;
				
			case 1: applause = applause1_Name; 	break;
				
			case 2: applause = applause2_Name; 	break; 
				
			case 3: applause = applause3_Name; 	break;
			
			case 4: applause = applause4_Name; 	break;
		}
	}
	
	// показать кнопки перехода
	public void ShowButtonsToContinue () {
		// показать кнопки перехода следующего уровня и домой
		buttonNext.GetComponent<ButtonGeneric>().enabled = true;
		buttonExit.GetComponent<ButtonGeneric>().enabled = true;
	}
}
