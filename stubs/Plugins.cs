/*
 * Plain stand-ins for the ad and billing plug-ins that the game calls: AdmobAd and AdmobAdAgent
 * (interstitials), AdColony, UnityAdsHelper and UnityEngine.Advertisements.Advertisement (videos)
 * and GoogleIAB (in-app billing). No ad network or store is reached. Whether a video is ready is a
 * static setting of each; a video that is shown is watched to its end. The billing stand-in
 * answers every purchase as unpaid.
 */
using System;
using UnityEngine;

public class AdmobAd
{
    static AdmobAd instance;
    bool adEnabled = true;
    bool interstitialLoaded;

    public static AdmobAd Instance() => instance ??= new AdmobAd();

    public void LoadInterstitialAd(bool show)
    {
        interstitialLoaded = true;
        AdmobAdAgent.OnReceiveAdInterstitial?.Invoke();
    }

    // A loaded interstitial, while ads are enabled, is presented and then dismissed.
    public void ShowInterstitialAd()
    {
        if (!interstitialLoaded || !adEnabled) return;
        interstitialLoaded = false;
        Console.WriteLine("interstitial ad shown");
        AdmobAdAgent.OnPresentScreenInterstitial?.Invoke();
        AdmobAdAgent.OnDismissScreenInterstitial?.Invoke();
    }

    public void DisableAd() => adEnabled = false;

    public void EnableAd() => adEnabled = true;

    public bool IsAdEnabled() => adEnabled;
}

public static class AdmobAdAgent
{
    static GameObject retained;

    public static Action OnReceiveAd;
    public static Action<string> OnFailedToReceiveAd;
    public static Action OnPresentScreen;
    public static Action OnDismissScreen;
    public static Action OnLeaveApplication;
    public static Action OnReceiveAdInterstitial;
    public static Action<string> OnFailedToReceiveAdInterstitial;
    public static Action OnPresentScreenInterstitial;
    public static Action OnDismissScreenInterstitial;
    public static Action OnLeaveApplicationInterstitial;
    public static Action OnAdShown;
    public static Action OnAdHidden;

    // Keeps the first object across scenes and drops later copies.
    public static void RetainGameObject(ref bool instanceFound, GameObject gameObject, GameObject[] others)
    {
        if (instanceFound && retained)
        {
            UnityEngine.Object.Destroy(gameObject);
            return;
        }
        instanceFound = true;
        retained = gameObject;
        UnityEngine.Object.DontDestroyOnLoad(gameObject);
    }
}

public static class AdColony
{
    public static bool videoReady;
    public static Action<bool, string, int> OnV4VCResult;
    static string[] zones = new string[0];

    public static void Configure(string version, string appId, string[] zoneIds) => zones = zoneIds;

    public static bool IsV4VCAvailable(string zoneId) => videoReady;

    // The video is watched to its end; a zone that was not configured has no reward to give.
    public static void OfferV4VC(bool showPopup, string zoneId)
    {
        bool configured = Array.IndexOf(zones, zoneId) >= 0;
        Console.WriteLine("video ad shown");
        OnV4VCResult?.Invoke(configured, zoneId, configured ? 1 : 0);
    }
}

public static class UnityAdsHelper
{
    public static bool videoReady = true;

    public static bool IsReady(string zone) => videoReady;

    public static void ShowAd(string zone, Action handleFinished)
    {
        Console.WriteLine("video ad shown");
        handleFinished?.Invoke();
    }
}

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static bool videoReady = true;

        public static bool isReady() => videoReady;

        public static void Show() => Console.WriteLine("video ad shown");
    }
}

public class GoogleIAB
{
    static GoogleIAB instance;

    // The store's answer: unpaid unless a test sets it.
    public static bool paid;
    public static event Action<string> OnPurchaseSucceeded;
    public static event Action<string> OnPurchaseFailed;

    public static GoogleIAB Instance() => instance ??= new GoogleIAB();

    public void Purchase(string sku)
    {
        Console.WriteLine("purchase " + sku + (paid ? ": paid" : ": unpaid"));
        if (paid) OnPurchaseSucceeded?.Invoke(sku);
        else OnPurchaseFailed?.Invoke(sku + " was not paid");
    }
}
