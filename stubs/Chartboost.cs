// Stand-in for the Chartboost SDK (ChartboostSDK): an ad is ready once cached and used up by its show; a rewarded
// video then reports its completion.
using System;
using System.Collections.Generic;

namespace ChartboostSDK
{
    public class CBLocation
    {
        public static readonly CBLocation HomeScreen = new CBLocation();
    }

    public static class Chartboost
    {
        static readonly HashSet<CBLocation> interstitials = new HashSet<CBLocation>();
        static readonly HashSet<CBLocation> rewardedVideos = new HashSet<CBLocation>();

        public static event Action<CBLocation, int> didCompleteRewardedVideo;

        /// <summary>
        /// Caching takes effect at once here, so hasInterstitial is true right after; the real SDK
        /// first fetches the ad over the network.
        /// </summary>
        public static void cacheInterstitial(CBLocation location) { interstitials.Add(location); }
        public static void cacheRewardedVideo(CBLocation location) { rewardedVideos.Add(location); }
        public static bool hasInterstitial(CBLocation location) { return interstitials.Contains(location); }
        public static bool hasRewardedVideo(CBLocation location) { return rewardedVideos.Contains(location); }

        public static void showInterstitial(CBLocation location)
        {
            if (interstitials.Remove(location)) Console.WriteLine("ad: Chartboost interstitial");
        }

        public static void showRewardedVideo(CBLocation location)
        {
            if (!rewardedVideos.Remove(location)) return;
            Console.WriteLine("ad: Chartboost rewarded");
            didCompleteRewardedVideo?.Invoke(location, 0);
        }
    }
}
