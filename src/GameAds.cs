/*
 * Keeps one ads controller alive across scenes and decides when an interstitial may be shown. A
 * timer counts play time; once it passes the next allowed moment, an interstitial is preloaded and
 * showing is allowed. ResetTimeToShow then pushes that moment forward by delayToShowAds seconds.
 * Rewarded video goes to Unity Ads when it is ready and to AdColony otherwise. A successful view
 * adds rewarded money to the GameMoney object.
 */
using UnityEngine;

public class GameAds : MonoBehaviour
{
    public float delayToShowAds = 150;
    public string permanentDisableAdsOption_Name;
    public string bundleVersion;
    public string AdcolonyAppId;
    public string AdcolonyZoneV4VC;
    public string UnityadsGameId;
    public string UnityadsZoneV4VC;
    static public GameAds Instance { get; private set; }
    bool isTimeToShowAds;
    float nextTimeToShowAds;
    float currentTime;
    
    void Awake()
    {
        // A second copy, created when a scene loads again, is destroyed at once so only the first
        // instance survives.
        if (Instance)
        {
            DestroyImmediate(gameObject);
        }
        else
        {
            DontDestroyOnLoad(gameObject);
            Instance = this;
        }
    }

    void Start()
    {
        AdColony.OnV4VCResult = OnV4VCResult;
        AdColony.Configure(bundleVersion, AdcolonyAppId, new string[] { AdcolonyZoneV4VC });
        // nextTimeToShowAds starts at zero, so the first Update already marks ads as due and
        // preloads one.
        currentTime = Time.timeSinceLevelLoad;
    }

    void Update()
    {
        currentTime += Time.deltaTime;

        if ((currentTime > nextTimeToShowAds) && (!isTimeToShowAds))
        {
            isTimeToShowAds = true;
            CacheAdsInterstitial();
        }
    }

    /// <summary>
    /// Returns true only when the saved flag exists and equals 1; a missing key or any other value
    /// keeps ads enabled.
    /// </summary>
    bool IsDisableAds()
    {
        bool result = false;

        if ((PlayerPrefs.HasKey(permanentDisableAdsOption_Name)) && (PlayerPrefs.GetInt(permanentDisableAdsOption_Name) == 1))
        {
            result = true;
        }

        if ((!PlayerPrefs.HasKey(permanentDisableAdsOption_Name)) || ((PlayerPrefs.HasKey(permanentDisableAdsOption_Name) && 
            (PlayerPrefs.GetInt(permanentDisableAdsOption_Name) == 0))))
        {
            result = false;
        }

        return result;
    }

    public void ResetTimeToShow()
    {
        isTimeToShowAds = false;
        // Example: at currentTime 40 with the default delay, the next interstitial is allowed
        // after 190 seconds.
        nextTimeToShowAds = currentTime + delayToShowAds;
    }

    void CacheAdsInterstitial()
    {
        if (!IsDisableAds())
        {
            AdmobAd.Instance().LoadInterstitialAd(true);
        }
    }

    public void ShowAdsInterstitial()
    {
        // Showing also depends on the timer, so calls made before the delay has passed do nothing.
        if ((!IsDisableAds()) && isTimeToShowAds)
        {
            Debug.Log("ADS");
            AdmobAd.Instance().ShowInterstitialAd();
        }
    }

    public void ShowAdsReward()
    {
        if (UnityAdsHelper.IsReady(UnityadsZoneV4VC))
        {
            // RewardUser is passed as the Unity Ads callback; AdColony results arrive through
            // OnV4VCResult, which is registered in Start.
            UnityAdsHelper.ShowAd(UnityadsZoneV4VC, RewardUser);
        }
        else
        {
            if (AdColony.IsV4VCAvailable(AdcolonyZoneV4VC))
            {
                AdColony.OfferV4VC(true, AdcolonyZoneV4VC);
            }
            else
            {
    // Shown when neither network has a video ready.
    GameObject.FindGameObjectWithTag("DialogBoxManager").GetComponent<DialogBoxManager>().ShowDialog("VideoNotAvailable");
            }
        }
    }

    void RewardUser()
    {
        GameObject.Find("GameMoney").GetComponent<Money>().AddRewardedMoney();
    }
    
    void OnV4VCResult(bool success, string name, int amount)
    {
        if (success)
        {
            GameObject.Find("GameMoney").GetComponent<Money>().AddRewardedMoney();
        }
        else
        {
            GameObject.FindGameObjectWithTag("DialogBoxManager").GetComponent<DialogBoxManager>().ShowDialog("VideoFailed");
        }
    }
}
