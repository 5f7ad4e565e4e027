// Stand-in for the ad network's API (UnityEngine.Advertisements). No ads are served: a placement is
// ready once the network is initialized, and showing one prints what would be shown. Plain code
// written from the callers in src/.
using System;

namespace UnityEngine.Advertisements
{
    public enum BannerPosition { BOTTOM_CENTER }

    public enum ShowResult { Failed, Skipped, Finished }

    public interface IUnityAdsListener
    {
        void OnUnityAdsReady(string placementId);
        void OnUnityAdsDidError(string message);
        void OnUnityAdsDidStart(string placementId);
        void OnUnityAdsDidFinish(string placementId, ShowResult showResult);
    }

    public static class Advertisement
    {
        static bool s_Initialized;

        public static void Initialize(string gameId, bool testMode) { s_Initialized = true; }

        public static bool IsReady(string placementId) { return s_Initialized; }

        public static void Show(string placementId) { Console.WriteLine("[ads] video " + placementId); }

        public static class Banner
        {
            static BannerPosition s_Position;

            public static void SetPosition(BannerPosition position) { s_Position = position; }

            public static void Show(string placementId) { Console.WriteLine("[ads] banner " + placementId + " at " + s_Position); }

            public static void Hide(bool destroy) { Console.WriteLine("[ads] banner hidden"); }
        }
    }
}
