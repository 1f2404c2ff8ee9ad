using UnityEngine;
using System.Collections;

public class SelectLevel : MonoBehaviour {
	// ключ для отметки, пройден ли уровень впервые «Да/нет»
	public string completedOption_Name;
	
	// ключ для хранения состояния бонуса
	public string bonusOnOption_Name;	
	
	public string curLevelIndexOptionName;
	
	public string blockLevelSound_Name;	
	
	public string openLevelSound_Name;	
	
	public float loadDelay;
	
	// вызывается со звездной картой уровней
	public void SetLevel(int curLevel) {
		Sound soundObj = GameObject.Find ("Sound").GetComponent<Sound> ();
		
		// определить, разблокирован ли уровень 
		if (PlayerPrefs.HasKey (completedOption_Name) && PlayerPrefs.GetInt (completedOption_Name) == 1) {
			soundObj.PlaySound(openLevelSound_Name);
			
			if (PlayerPrefs.HasKey(bonusOnOption_Name)) {
				PlayerPrefs.SetInt(bonusOnOption_Name, 1);
				PlayerPrefs.Save();
			}
			
			StartCoroutine("LoadingLevel", curLevel);
			return;
		}
		int levelAchievement = GameObject.Find ("StarManager").GetComponent<StarManager>().GetAchievement(curLevel);
		
		switch (levelAchievement)
		{
		case 0: 
			// раз уровень не пройден, разблокировать уровень (переход в игровую сцену с этим уровнем)
			// звук открытия уровня
			soundObj.PlaySound(openLevelSound_Name);
			
			// включить бонус времени для первой игры
			if (PlayerPrefs.HasKey(bonusOnOption_Name)) {
				PlayerPrefs.SetInt(bonusOnOption_Name, 1);
				PlayerPrefs.Save();
			}
			
			StartCoroutine("LoadingLevel", curLevel);
			break;
		case 1:	
			//Уровень заблокирован - проиграть звук невозможности открыть уровень
			// звук блокировки уровня
			soundObj.PlaySound(blockLevelSound_Name);
			
			// показать подсказку как открыть уровень
			GameObject.FindGameObjectWithTag("DialogBoxManager").GetComponent<DialogBoxManager>().ShowDialog("LevelBlocked");
			
			break;
		case 2:
			//level completed without bonus
			// звук блокировки уровня
			soundObj.PlaySound(blockLevelSound_Name);
			Debug.Log("level completed without bonus");
			break;
		case 3:	
			//level completed with bronze medal
			// звук блокировки уровня
			soundObj.PlaySound(blockLevelSound_Name);			
			Debug.Log("level completed with bronze medal");
			break;
		case 4:	
			//level completed with silver medal
			// звук блокировки уровня
			soundObj.PlaySound(blockLevelSound_Name);			
			Debug.Log("level completed with silver medal");
			break;
		case 5:	
			//level completed with gold medal
			// звук блокировки уровня
			soundObj.PlaySound(blockLevelSound_Name);			
			Debug.Log("level completed with gold medal");			
			break;
		case 6: 
			// уровень открыт навсегда (переход в игровую сцену с этим уровнем)
			// звук открытия уровня
			soundObj.PlaySound(openLevelSound_Name);
			
			// выключить бонус времени
			if (PlayerPrefs.HasKey(bonusOnOption_Name)) {
				PlayerPrefs.SetInt(bonusOnOption_Name, 0);
				PlayerPrefs.Save();
			}
			
			StartCoroutine("LoadingLevel", curLevel);
			break;
		}
	}

	// сохранить номер текущего уровня и перейти в сцену самого уровня
	private IEnumerator LoadingLevel(int _curLevel) {
		yield return new WaitForSeconds(loadDelay);
		
		if (PlayerPrefs.HasKey (curLevelIndexOptionName)) {
			PlayerPrefs.SetInt(curLevelIndexOptionName, _curLevel);
			PlayerPrefs.Save();
		}
		
		Application.LoadLevel("GameScene");
	}
}
