/*
 * Counts clicks in PlayerPrefs and disables ads through AdmobAd once the count reaches
 * clicksCount; on Start it re-enables ads and resets the counter if more than a day has passed
 * since the stored disable time.
 */
using UnityEngine;
using System;
using System.Text;

public class Protect : MonoBehaviour
{
	public string countShowAdsOption_Name;
	public string lastDisableAdDateOption_Name;

	public int clicksCount = 2;

	private void Start()
	{
		TestForEnableAd();
	}

	// вызывается там, где игрок нажимает кнопку (например покупка бустера)
	public void ObserveClick()
	{
		int clicks;
		if (PlayerPrefs.HasKey (countShowAdsOption_Name)) {
			clicks = PlayerPrefs.GetInt (countShowAdsOption_Name);
		}else{
			clicks = 0;
		}
		// With clicksCount 2, the first two calls raise the stored count to 1 and 2; the third
		// disables ads and leaves the count at 2.
		if (clicks < clicksCount) {
			clicks++;
			PlayerPrefs.SetInt(countShowAdsOption_Name, clicks);
			PlayerPrefs.Save();
		} else
		{
			AdmobAd.Instance().DisableAd();
			if (PlayerPrefs.HasKey (lastDisableAdDateOption_Name)) {
				PlayerPrefs.SetString(lastDisableAdDateOption_Name, DateTime.Now.ToString ());
				PlayerPrefs.Save();
			}
		}
	}

	void TestForEnableAd() {
		// Without a stored date this defaults to two days ago, which counts as more than a day
		// past.
		var lastDateTime = DateTime.Today.AddDays(-2.0d);
		
		if (PlayerPrefs.HasKey (lastDisableAdDateOption_Name)) {
			lastDateTime = DateTime.Parse(PlayerPrefs.GetString(lastDisableAdDateOption_Name));
		}

		var curDateTime = DateTime.Now;
		
		if (DateTime.Compare (lastDateTime, curDateTime) <= 0){
			// проверяем что со времени последнего бустера прошло больше суток и
			// что на данный момент реклама заблокирована
			if(((curDateTime - lastDateTime).TotalDays > 1) && !AdmobAd.Instance().IsAdEnabled())
			{
				// разблокировать рекламу
				AdmobAd.Instance().EnableAd();
				// обнулить счетчик
				if (PlayerPrefs.HasKey (countShowAdsOption_Name)) {
					PlayerPrefs.SetInt(countShowAdsOption_Name, 0);
					PlayerPrefs.Save();
				}
			}
		}
	}
}
