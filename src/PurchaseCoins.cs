/*
 * Starts a store purchase or a reward ad for a shop slot; on PurchaseCompleted it marks ads as
 * permanently off and credits the coins for the remembered slot.
 */
using UnityEngine;

public class PurchaseCoins : MonoBehaviour {
	
	public string permanentDisableAdsOption_Name;
	private int indexItem;

	//  вызов из формы магазина
	public void Purchase(int _id) {
		// запомнить индекс купленнного предмета 
		indexItem = _id;	
		// PurchaseCompleted reads indexItem, so it must still hold the slot of the purchase that
		// is completing.
		switch (indexItem) {
		case 0: GoogleIAB.Instance().Purchase("coins_450");break;
		case 1: GoogleIAB.Instance().Purchase("coins_900");break;
		case 2: GoogleIAB.Instance().Purchase("coins_2250");break;
		case 3: GoogleIAB.Instance().Purchase("coins_4500");break;
		case 4: GoogleIAB.Instance().Purchase("coins_9000");break;
		case 5: GameAds.Instance.ShowAdsReward();break;
		}
	}

	// покупка успешно завершена
	public void PurchaseCompleted()  {   
		// отключить рекламу навсегда
		PlayerPrefs.SetInt(permanentDisableAdsOption_Name, 1);	
		PlayerPrefs.Save();
		
		//save ads state
		GameObject adsObj = GameObject.Find("AdsState");
		if (adsObj) {
			adsObj.GetComponent<AdsState>().SetAdsStateOff();
		}
		
		Money moneyScript = GameObject.Find ("GameMoney").GetComponent<Money>();
		// Slot 5 has no case here, so completion after it credits no coins.
		switch (indexItem)
		  {
		case 0: moneyScript.AddMoney(450); break;
		case 1: moneyScript.AddMoney(900); break;
		case 2: moneyScript.AddMoney(2250); break;
		case 3: moneyScript.AddMoney(4500); break;
		case 4: moneyScript.AddMoney(9000); break;
		}
	}
}
