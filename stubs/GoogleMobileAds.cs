// Stand-in for Google Mobile Ads (GoogleMobileAds.Api, AdMob): a loaded interstitial is ready, and its show prints
// the unit id, uses it up and closes it; the banner prints what it does.
using System;

namespace GoogleMobileAds.Api
{
    public class AdSize
    {
        public static readonly AdSize SmartBanner = new AdSize();
    }

    public enum AdPosition { Bottom }

    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() { return new AdRequest(); }
        }
    }

    public class BannerView
    {
        readonly string adUnitId;

        public BannerView(string adUnitId, AdSize adSize, AdPosition position) { this.adUnitId = adUnitId; }

        public void LoadAd(AdRequest request) { Print("loaded"); }
        public void Show() { Print("shown"); }
        public void Hide() { Print("hidden"); }
        public void Destroy() { Print("destroyed"); }
        void Print(string what) { Console.WriteLine("ad: AdMob banner " + adUnitId + " " + what); }
    }

    public class InterstitialAd
    {
        readonly string adUnitId;
        bool loaded;

        public event EventHandler<EventArgs> OnAdClosed;

        public InterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }

        public void LoadAd(AdRequest request) { loaded = true; }
        public bool IsLoaded() { return loaded; }

        public void Show()
        {
            if (!loaded) return;
            loaded = false;
            Console.WriteLine("ad: AdMob interstitial " + adUnitId);
            OnAdClosed?.Invoke(this, EventArgs.Empty);
        }
    }
}
