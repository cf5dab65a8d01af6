// Stand-in for the Chartboost SDK: shows nothing, prints what it would show. With auto caching
// off, a shown ad must be cached again.
using System.Collections.Generic;

namespace ChartboostSDK
{
    public static class Chartboost
    {
        static bool autoCache;
        static readonly HashSet<string> cached = new HashSet<string>();

        public static void setAutoCacheAds(bool autoCacheAds) => autoCache = autoCacheAds;
        public static void cacheInterstitial(CBLocation location) => cached.Add("interstitial " + location.name);
        public static bool hasInterstitial(CBLocation location) => cached.Contains("interstitial " + location.name);
        public static void showInterstitial(CBLocation location) => Show("interstitial " + location.name);
        public static void cacheMoreApps(CBLocation location) => cached.Add("more apps " + location.name);
        public static bool hasMoreApps(CBLocation location) => cached.Contains("more apps " + location.name);
        public static void showMoreApps(CBLocation location) => Show("more apps " + location.name);

        static void Show(string ad)
        {
            UnityEngine.Debug.Log("Chartboost: show " + ad);
            if (!autoCache) cached.Remove(ad);
        }
    }

    public class CBLocation
    {
        public static readonly CBLocation Default = new CBLocation { name = "Default" };
        public string name;
    }
}
