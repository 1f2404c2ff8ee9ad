using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Advertisements;

public class UnityAdis : MonoBehaviour {


	// Use this for initialization
	void Start () {

		if (Advertisement.isReady()) // если рекламный ролик загружен
		{
			Advertisement.Show();    // то демонстрируем ролик рекламодателя
			StartCoroutine("Exit");  // запускаем таймер, по которому произойдет выход из игры
		}
		else
		{
			// закрыть приложение
			Application.Quit();
		}	
	}

	// время задержки на рекламный ролик, перед выходом
	IEnumerator Exit()
	{
		yield return new WaitForSeconds(1);
		
		// закрыть приложение
		Application.Quit();
	}
}
