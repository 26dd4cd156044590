// Stand-in for the AdColony SDK (AdColony): a requested zone's ad arrives on the next frame; its show prints it,
// uses it up, grants the reward of a zone requested with the pre and post popups, and closes it.
using System;
using System.Collections.Generic;

namespace AdColony
{
    public enum AdOrientationType { AdColonyOrientationAll }

    public class AppOptions
    {
        public AdOrientationType AdOrientation;
    }

    public class AdOptions
    {
        public bool ShowPrePopup;
        public bool ShowPostPopup;
    }

    public class InterstitialAd
    {
        public string ZoneId;
        internal bool shown;
    }

    public static class Ads
    {
        static readonly HashSet<string> rewardedZones = new HashSet<string>();

        public static event Action<InterstitialAd> OnRequestInterstitial;
        public static event Action<InterstitialAd> OnExpiring;
        public static event Action<InterstitialAd> OnClosed;
        public static event Action<string, bool, string, int> OnRewardGranted;

        public static void Configure(string appId, AppOptions appOptions, string[] zoneIds) { }

        public static void RequestInterstitialAd(string zoneId, AdOptions adOptions)
        {
            if (adOptions != null && adOptions.ShowPrePopup && adOptions.ShowPostPopup) rewardedZones.Add(zoneId);
            UnityEngine.Engine.Later(() => OnRequestInterstitial?.Invoke(new InterstitialAd { ZoneId = zoneId }));
        }

        public static void ShowAd(InterstitialAd ad)
        {
            if (ad.shown) return;
            ad.shown = true;
            bool rewarded = rewardedZones.Contains(ad.ZoneId);
            Console.WriteLine("ad: AdColony " + (rewarded ? "rewarded " : "interstitial ") + ad.ZoneId);
            if (rewarded) OnRewardGranted?.Invoke(ad.ZoneId, true, "", 0);
            OnClosed?.Invoke(ad);
        }
    }
}
