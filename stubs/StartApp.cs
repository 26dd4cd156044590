// Stand-in for the StartApp SDK (StartApp): one interstitial at a time, loaded at once; the back button shows it
// when one is loaded, and the splash shows once.
using System;

namespace StartApp
{
    public static class StartAppWrapper
    {
        public interface AdEventListener
        {
            void onReceiveAd();
            void onFailedToReceiveAd();
        }

        static bool loaded, splashShown;

        public static void init() { }

        public static void showSplash()
        {
            if (splashShown) return;
            splashShown = true;
            Console.WriteLine("ad: StartApp splash");
        }

        public static void loadAd(AdEventListener listener = null)
        {
            loaded = true;
            listener?.onReceiveAd();
        }

        public static bool showAd()
        {
            if (!loaded) return false;
            loaded = false;
            Console.WriteLine("ad: StartApp interstitial");
            return true;
        }

        public static bool onBackPressed(string gameObjectName) { return showAd(); }
    }
}
