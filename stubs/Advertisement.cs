// Stand-in for the Unity Ads SDK (UnityEngine.Advertisements): shows nothing, prints what it
// would show. Ready once initialized.
using System;

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        static bool initialized;

        public static void Initialize(string gameId) => initialized = true;
        public static bool IsReady() => initialized;
        public static bool IsReady(string zoneId) => initialized;
        public static void Show() => Debug.Log("Unity Ads: show");

        public static void Show(string zoneId, ShowOptions options)
        {
            Debug.Log("Unity Ads: show " + zoneId);
            options.resultCallback?.Invoke(ShowResult.Finished);
        }
    }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public enum ShowResult { Failed, Skipped, Finished }
}
