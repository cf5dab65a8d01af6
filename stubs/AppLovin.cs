// Stand-in for the AppLovin SDK: shows nothing, prints what it would show. A shown interstitial
// must be preloaded again.
public static class AppLovin
{
    static bool preloaded;

    public static void InitializeSdk() { }
    public static void PreloadInterstitial() => preloaded = true;
    public static bool HasPreloadedInterstitial() => preloaded;

    public static void ShowInterstitial()
    {
        UnityEngine.Debug.Log("AppLovin: show interstitial");
        preloaded = false;
    }
}
