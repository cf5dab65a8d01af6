// Stand-in for the Leadbolt AppTracker SDK: shows nothing, prints what it would show and raises
// its events. A shown module must be cached again.
using System;
using System.Collections.Generic;

namespace AppTrackerUnitySDK
{
    public static class AppTrackerAndroid
    {
        public static event Action<string> onModuleClosedEvent, onModuleLoadedEvent, onModuleCachedEvent;
        public static event Action<string, string, bool> onModuleFailedEvent;
        static readonly HashSet<string> cached = new HashSet<string>();

        public static void startSession(string apiKey) { }

        public static void loadModuleToCache(string placement)
        {
            cached.Add(placement);
            onModuleCachedEvent?.Invoke(placement);
        }

        public static bool isAdReady(string placement) => cached.Contains(placement);

        public static void loadModule(string placement)
        {
            UnityEngine.Debug.Log("Leadbolt: show " + placement);
            cached.Remove(placement);
            onModuleLoadedEvent?.Invoke(placement);
        }
    }
}
