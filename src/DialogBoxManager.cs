/*
 * Keeps track of the dialog it last showed. ShowDialog destroys that dialog, then instantiates the
 * prefab chosen by name as a child of this object. An unknown name just closes the current dialog.
 * DeactivateDialog closes it either at once or after a delay.
 */
using UnityEngine;
using System.Collections;

public class DialogBoxManager : MonoBehaviour {
	
	public GameObject dialogBoxAppRatePrefab;
	public GameObject dialogBoxLevelBlockedPrefab;
	public GameObject dialogBoxOpenLetterPrefab;
	public GameObject dialogBoxDeleteLetterPrefab;
	public GameObject dialogBoxNothingRemovePrefab;
	public GameObject dialogBoxNoMoneyPrefab;
	public GameObject dialogBoxSkipLevelPrefab;
	public GameObject dialogBoxBuyCoinsPrefab;
	public GameObject dialogBoxVideoNotAvailablePrefab;
	public GameObject dialogBoxVideoFailedPrefab;
	public GameObject dialogBoxGiftPrefab;
	public GameObject dialogBoxRewardForClickPrefab;
	public GameObject dialogBoxPurchaseCompletedPrefab;
	public GameObject dialogBoxPurchaseFailedPrefab;
	public GameObject dialogBoxPurchaseCanceledByUserPrefab;
	public GameObject dialogBoxPurchaseCanceledByGooglePrefab;
	
	private GameObject dialog;
	
	public void ShowDialog(string dialogName) {
		DeactivateDialog();
		// Each name maps to one prefab field; a prefab left unassigned in the inspector makes
		// Instantiate fail for that name.
		switch (dialogName) {
			case "AppRate":
				dialog = Instantiate(dialogBoxAppRatePrefab, Vector3.zero, Quaternion.identity) as GameObject;
				// Parenting to this object means the dialog is destroyed along with the manager.
				dialog.transform.parent = transform;
				break;
			case "LevelBlocked":
				dialog = Instantiate(dialogBoxLevelBlockedPrefab, Vector3.zero, Quaternion.identity) as GameObject;
				dialog.transform.parent = transform;
				break;
			case "OpenLetter":
				dialog = Instantiate(dialogBoxOpenLetterPrefab, Vector3.zero, Quaternion.identity) as GameObject;
				dialog.transform.parent = transform;
				break;
			case "DeleteLetter":
				dialog = Instantiate(dialogBoxDeleteLetterPrefab, Vector3.zero, Quaternion.identity) as GameObject;
				dialog.transform.parent = transform;
				break;
			case "NothingRemove":
				dialog = Instantiate(dialogBoxNothingRemovePrefab, Vector3.zero, Quaternion.identity) as GameObject;
				dialog.transform.parent = transform;
				break;
			case "NoMoney":
				// NoMoney and BuyCoins are created one frame later by a coroutine, after the
				// previous dialog's Destroy has taken effect.
				StartCoroutine("WaitNoMoney");
				break;
			case "SkipLevel":
				dialog = Instantiate(dialogBoxSkipLevelPrefab, Vector3.zero, Quaternion.identity) as GameObject;
				dialog.transform.parent = transform;
				break;
			case "BuyCoins":
				StartCoroutine("WaitBuyMoney");
				break;
			case "VideoNotAvailable":
				dialog = Instantiate(dialogBoxVideoNotAvailablePrefab, Vector3.zero, Quaternion.identity) as GameObject;
				dialog.transform.parent = transform;
				break;
			case "VideoFailed":
				dialog = Instantiate(dialogBoxVideoFailedPrefab, Vector3.zero, Quaternion.identity) as GameObject;
				dialog.transform.parent = transform;
				break;
			case "PurchaseCompleted":
				dialog = Instantiate(dialogBoxPurchaseCompletedPrefab, Vector3.zero, Quaternion.identity) as GameObject;
				dialog.transform.parent = transform;
				break;
			case "PurchaseFailed":
				dialog = Instantiate(dialogBoxPurchaseFailedPrefab, Vector3.zero, Quaternion.identity) as GameObject;
				dialog.transform.parent = transform;
				break;
			case "PurchaseCanceledByUser":
				dialog = Instantiate(dialogBoxPurchaseCanceledByUserPrefab, Vector3.zero, Quaternion.identity) as GameObject;
				dialog.transform.parent = transform;
				break;
			case "PurchaseCanceledByGoogle":
				dialog = Instantiate(dialogBoxPurchaseCanceledByGooglePrefab, Vector3.zero, Quaternion.identity) as GameObject;
				dialog.transform.parent = transform;
				break;
			case "Gift":
				dialog = Instantiate(dialogBoxGiftPrefab, Vector3.zero, Quaternion.identity) as GameObject;
				dialog.transform.parent = transform;
				break;
			case "RewardForClick":
				dialog = Instantiate(dialogBoxRewardForClickPrefab, Vector3.zero, Quaternion.identity) as GameObject;
				dialog.transform.parent = transform;
				break;
		}
	}
	
	public void DeactivateDialog() {
		if(dialog) {
			Destroy(dialog);
		}
	}
	
	/// <summary>
	/// Leaves the dialog field set during the wait; a ShowDialog in that time destroys the old
	/// dialog at once anyway.
	/// </summary>
	public void DeactivateDialog(float delay) {
		if(dialog) {
			StartCoroutine("DestroyDialogAfterDelay", delay);
		}
	}
	
	private IEnumerator DestroyDialogAfterDelay(float delay) {
		// Captures the dialog now, so a dialog shown during the wait is not the one destroyed.
		GameObject closingDialog = dialog;
		yield return new WaitForSeconds(delay);
		Destroy(closingDialog);
	}
	
	private IEnumerator WaitNoMoney() {
		// Waits one frame before instantiating, for the same reason as in WaitBuyMoney.
		yield return null;
		dialog = Instantiate(dialogBoxNoMoneyPrefab, Vector3.zero, Quaternion.identity) as GameObject;
		dialog.transform.parent = transform;
	}
	
	private IEnumerator WaitBuyMoney() {
		yield return null;
		dialog = Instantiate(dialogBoxBuyCoinsPrefab, Vector3.zero, Quaternion.identity) as GameObject;
		dialog.transform.parent = transform;
	}
}
