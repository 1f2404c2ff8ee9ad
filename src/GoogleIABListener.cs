/*
 * Subscribes to the billing plug-in's static purchase events while the component is enabled and
 * removes them when it is disabled. A completed purchase is handed to PurchaseCoins on the same
 * object; each result shows its dialog.
 */
using UnityEngine;

public class GoogleIABListener : MonoBehaviour
{
	void OnEnable()
	{
		GoogleIAB.OnPurchaseSucceeded += OnPurchaseSucceeded;
		GoogleIAB.OnPurchaseFailed += OnPurchaseFailed;
	}

	void OnDisable()
	{
		GoogleIAB.OnPurchaseSucceeded -= OnPurchaseSucceeded;
		GoogleIAB.OnPurchaseFailed -= OnPurchaseFailed;
	}

	private void OnPurchaseSucceeded(string sku)
	{
		GetComponent<PurchaseCoins>().PurchaseCompleted();
		GameObject.FindGameObjectWithTag("DialogBoxManager").GetComponent<DialogBoxManager>().ShowDialog("PurchaseCompleted");
	}

	private void OnPurchaseFailed(string error)
	{
		Debug.Log(GetType().ToString() + " - OnPurchaseFailed() Fired. Error: " + error);
		GameObject.FindGameObjectWithTag("DialogBoxManager").GetComponent<DialogBoxManager>().ShowDialog("PurchaseFailed");
	}
}
