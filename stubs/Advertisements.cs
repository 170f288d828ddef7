// Stand-in for the ad service (UnityEngine.Advertisements): no ad is fetched or drawn. Each show is
// written to the player log and finishes at once, as the service's test mode does.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        static bool initialized;

        public static void Initialize(string gameId, bool testMode)
        {
            initialized = true;
            Debug.Log("ads initialised: " + gameId + (testMode ? " (test mode)" : ""));
        }

        public static bool IsReady() => initialized;
        public static bool IsReady(string placementId) => initialized;

        public static void Show(string placementId) { Show(placementId, null); }

        public static void Show(string placementId, ShowOptions showOptions)
        {
            Debug.Log("ad shown: " + placementId);
            showOptions?.resultCallback?.Invoke(ShowResult.Finished);
        }

        public static class Banner
        {
            public static void Show(string placementId) { Debug.Log("banner shown: " + placementId); }
        }
    }
}
