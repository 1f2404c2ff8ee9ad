/*
 * Subscribes logging handlers to the static AdmobAdAgent events while the component is enabled and
 * removes them when it is disabled. Banner and interstitial events get separate handlers. Each
 * handler only writes to the log when debug is set, except the interstitial-presented handler,
 * which also resets the GameAds show timer. Awake passes a static flag to
 * AdmobAdAgent.RetainGameObject before calling AdmobAd.Instance().
 */
using UnityEngine;

//This is very simple and basic event listener example
public class AdmobAdListener : MonoBehaviour
{
	/// <summary>
	/// When false, every handler stays silent, but the GameAds timer reset still happens.
	/// </summary>
	public bool debug = true;
	
	
	/// <summary>
	/// This flag is static, so it is shared by every AdmobAdListener. It is passed by reference,
	/// which lets RetainGameObject update it.
	/// </summary>
	private static bool _instanceFound = false;
	
	
	void Awake() 
	{
		AdmobAdAgent.RetainGameObject(ref _instanceFound, gameObject, null);

		//	These code line are just for initializations. 
		AdmobAd.Instance();

	}	
	
	
	/// <summary>
	/// Each += here has a matching -= in OnDisable. A static event holds a reference to its
	/// handler, so any event added here also needs its removal there. Without it, the handler stays
	/// registered after this object is gone and is added again on the next enable.
	/// </summary>
	void OnEnable(){

		AdmobAdAgent.OnReceiveAd += OnReceiveAd;
		AdmobAdAgent.OnFailedToReceiveAd += OnFailedToReceiveAd;
		AdmobAdAgent.OnPresentScreen += OnPresentScreen;
		AdmobAdAgent.OnDismissScreen += OnDismissScreen;
		AdmobAdAgent.OnLeaveApplication += OnLeaveApplication;

		AdmobAdAgent.OnReceiveAdInterstitial += OnReceiveAdInterstitial;
		AdmobAdAgent.OnFailedToReceiveAdInterstitial += OnFailedToReceiveAdInterstitial;
		AdmobAdAgent.OnPresentScreenInterstitial += OnPresentScreenInterstitial;
		AdmobAdAgent.OnDismissScreenInterstitial += OnDismissScreenInterstitial;
		AdmobAdAgent.OnLeaveApplicationInterstitial += OnLeaveApplicationInterstitial;

        AdmobAdAgent.OnAdShown += OnAdShown;
        AdmobAdAgent.OnAdHidden += OnAdHidden;

	}
	
	void OnDisable() {
        AdmobAdAgent.OnReceiveAd -= OnReceiveAd;
        AdmobAdAgent.OnFailedToReceiveAd -= OnFailedToReceiveAd;
        AdmobAdAgent.OnPresentScreen -= OnPresentScreen;
        AdmobAdAgent.OnDismissScreen -= OnDismissScreen;
        AdmobAdAgent.OnLeaveApplication -= OnLeaveApplication;			
            
			AdmobAdAgent.OnReceiveAdInterstitial -= OnReceiveAdInterstitial;
			AdmobAdAgent.OnFailedToReceiveAdInterstitial -= OnFailedToReceiveAdInterstitial;
			AdmobAdAgent.OnPresentScreenInterstitial -= OnPresentScreenInterstitial;
			AdmobAdAgent.OnDismissScreenInterstitial -= OnDismissScreenInterstitial;
			AdmobAdAgent.OnLeaveApplicationInterstitial -= OnLeaveApplicationInterstitial;
            
            AdmobAdAgent.OnAdShown -= OnAdShown;
            AdmobAdAgent.OnAdHidden -= OnAdHidden;

	}

	/// <summary>
	/// Handlers for the banner ad view follow. Each takes the signature the AdmobAdAgent event
	/// expects, and the failure handlers receive the error text.
	/// </summary>
	private void OnReceiveAd()
	{

        if (debug) Debug.Log(GetType().ToString() + " - OnReceiveAd() Fired.");
	}

	private void OnFailedToReceiveAd(string err)
	{
		if (debug) Debug.Log(GetType().ToString() + " - OnFailedToReceiveAd() Fired. Error: " + err);
	}

	private void OnPresentScreen()
	{
        if (debug) Debug.Log(GetType().ToString() + " - OnPresentScreen() Fired.");
	}
	
	private void OnDismissScreen()
	{
        if (debug) Debug.Log(GetType().ToString() + " - OnDismissScreen() Fired.");
	}
	
	private void OnLeaveApplication()
	{
        if (debug) Debug.Log(GetType().ToString() + " - OnLeaveApplication() Fired.");

	}

	
	
	//************
	//
	//	Events for the interstitial advertisment
	//		This is optional but if you have more than one ad view in your application, than you
	//		can maintain separate event listeners.
	//		
	//
	//



	private void OnReceiveAdInterstitial()
	{
        if (debug) Debug.Log(GetType().ToString() + " - OnReceiveAdInterstitial() Fired.");
	}

	private void OnFailedToReceiveAdInterstitial(string err)
	{
		if (debug) Debug.Log(GetType().ToString() + " - OnFailedToReceiveAdInterstitial() Fired. Error: " + err);
	}

	private void OnPresentScreenInterstitial()
	{
        if (debug) Debug.Log(GetType().ToString() + " - OnPresentScreenInterstitial() Fired.");
		// This handler is the only one with an effect beyond logging. It resets the GameAds show
		// timer when the interstitial is presented, not when the ad loads or is dismissed.
		GameAds.Instance.ResetTimeToShow();
	}
	
	private void OnDismissScreenInterstitial()
	{
        if (debug) Debug.Log(GetType().ToString() + " - OnDismissScreenInterstitial() Fired.");
	}
	
	private void OnLeaveApplicationInterstitial()
	{
        if (debug) Debug.Log(GetType().ToString() + " - OnLeaveApplicationInterstitial() Fired.");
	}

    /// <summary>
    /// OnAdShown and OnAdHidden are subscribed alongside the others and only log.
    /// </summary>
    private void OnAdShown()
    {
        if (debug) Debug.Log(GetType().ToString() + " - OnAdShown() Fired.");
    }

    private void OnAdHidden()
    {
        if (debug) Debug.Log(GetType().ToString() + " - OnAdHidden() Fired.");
    }


}
