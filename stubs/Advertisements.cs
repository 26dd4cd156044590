// Stand-in for Unity Ads (UnityEngine.Advertisements): ready once initialized, as the SDK loads its next ad by
// itself; a show prints itself, and a rewarded one reports Finished to its callback.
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

        public static bool isSupported { get { return Application.platform == RuntimePlatform.Android; } }
        public static void Initialize(string gameId) { initialized = true; }
        public static bool IsReady(string placementId = null) { return initialized; }
        public static void Show() { Console.WriteLine("ad: Unity interstitial"); }

        public static void Show(string placementId, ShowOptions showOptions)
        {
            Console.WriteLine("ad: Unity rewarded " + placementId);
            showOptions.resultCallback?.Invoke(ShowResult.Finished);
        }
    }
}
