// Stand-in for the AdMob plugin (AndroidAdMobController and its types, AN_PoupsProxy): shows
// nothing, prints what it would show and raises the interstitial events.
using System;

public class AndroidAdMobController
{
    public static readonly AndroidAdMobController instance = new AndroidAdMobController();

    public event Action OnInterstitialLoaded = delegate { };
    public event Action OnInterstitialOpened = delegate { };

    public void Init(string adUnitId) { }
    public void SetInterstisialsUnitID(string adUnitId) { }
    public void SetGender(GoogleGender gender) { }
    public void AddKeyword(string keyword) { }
    public void SetBirthday(int year, AndroidMonth month, int day) { }
    public void TagForChildDirectedTreatment(bool tag) { }
    public void RecordInAppResolution(GADInAppResolution resolution) { }

    public void LoadInterstitialAd()
    {
        UnityEngine.Debug.Log("AdMob: load interstitial");
        OnInterstitialLoaded();
    }

    public void StartInterstitialAd()
    {
        LoadInterstitialAd();
        ShowInterstitialAd();
    }

    public void ShowInterstitialAd()
    {
        UnityEngine.Debug.Log("AdMob: show interstitial");
        OnInterstitialOpened();
    }
}

public class GoogleMobileAdBanner { }

public enum GoogleGender { Male }

public enum AndroidMonth { MARCH }

public enum GADInAppResolution { RESOLUTION_SUCCESS }

public static class AN_PoupsProxy
{
    public static void showMessage(string title, string message) => UnityEngine.Debug.Log(title + ": " + message);
}
