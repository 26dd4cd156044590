/*
 * Checks the game's ad handling by running the host's commands and keeping only the printed lines
 * that start with "ad:", which name the network and ad that showed. The tests cover the
 * interstitial order for each network choice, falling back when a network has nothing cached, the
 * EnableAds switch, rewarded ads paying into Cash, the AdMob banner's lifecycle and the back
 * button's StartApp ad. Each test begins with NewPlayer, which clears PlayerPrefs and the quit
 * flag left by the test before.
 */
using System.Linq;
using ChartboostSDK;
using UnityEngine;
using Xunit;
using static Play;

public class Ads
{
    [Fact]
    public void EachInterstitialPriorityShowsItsOwnNetworkFirst()
    {
        NewPlayer();
        // the back button may have taken StartApp's ad; one is loaded again after each show
        Run("ShowNonIncentiveAd startapp");
        var shown = Lines(Run("ShowNonIncentiveAd unity", "ShowNonIncentiveAd admob", "ShowNonIncentiveAd admob",
            "ShowNonIncentiveAd adcolony", "ShowNonIncentiveAd startapp"), "ad:");
        // Exactly five ad lines means each request showed one interstitial, with none skipped or
        // doubled.
        Assert.Equal(5, shown.Length);
        Assert.Equal("ad: Unity interstitial", shown[0]);
        // the two AdMob ids take turns, one on each close
        Assert.Equal(new[] { "ad: AdMob interstitial YOUR_ADMOB_INTERSTITIAL_ID_1", "ad: AdMob interstitial YOUR_ADMOB_INTERSTITIAL_ID_2" },
            new[] { shown[1], shown[2] }.OrderBy(s => s));
        Assert.Equal("ad: AdColony interstitial YOUR_ADCOLONY_ZONE_1_ID", shown[3]);
        Assert.Equal("ad: StartApp interstitial", shown[4]);
    }

    [Fact]
    public void AUsedUpNetworkGivesWayToTheNextAndAdsOffShowNone()
    {
        NewPlayer();
        // Chartboost shows only what is cached, so the first chartboost request uses this one
        // interstitial and the second falls through to Unity.
        Chartboost.cacheInterstitial(CBLocation.HomeScreen);
        Assert.Equal(new[] { "ad: Chartboost interstitial", "ad: Unity interstitial" },
            Lines(Run("ShowNonIncentiveAd chartboost", "ShowNonIncentiveAd chartboost"), "ad:"));

        // Writing "No" to EnableAds takes effect on the next request, with no restart, and stops
        // interstitials for all three choices.
        PlayerPrefs.SetString("EnableAds", "No");
        Assert.Empty(Lines(Run("ShowNonIncentiveAd admob", "ShowNonIncentiveAd unity", "ShowNonIncentiveAd startapp"), "ad:"));
    }

    [Fact]
    public void EachRewardedAdPaysOnce()
    {
        NewPlayer();
        // in the shop, out and back in: the first visit no longer listens
        Run("playPressed", "advertisement_TryLater", "OnButton Back", "playPressed", "advertisement_TryLater");
        // The payout is 1000 and not 2000, which shows that only the second shop visit pays; Cash
        // is checked both in PlayerPrefs and on CashText.
        Assert.Contains("ad: Unity rewarded rewardedVideo", Run("OnButton EarnCash"));
        Assert.Equal(1000, PlayerPrefs.GetInt("Cash"));
        Assert.Equal("1000", Text("CashText"));

        // Chartboost's rewarded video also needs a cached ad, and each reward adds 1000, so Cash
        // goes 1000, 2000, then 3000.
        Chartboost.cacheRewardedVideo(CBLocation.HomeScreen);
        Assert.Contains("ad: Chartboost rewarded", Run("ShowIncentiveAd chartboost"));
        Assert.Equal(2000, PlayerPrefs.GetInt("Cash"));
        Assert.Contains("ad: AdColony rewarded YOUR_ADCOLONY_ZONE_2_ID", Run("ShowIncentiveAd adcolony"));
        Assert.Equal("3000", Text("CashText"));
    }

    [Fact]
    public void TheBannerShowsHidesAndGoes()
    {
        NewPlayer();
        // The three banner calls print in the order they were made.
        Assert.Equal(new[] { "ad: AdMob banner YOUR_ADMOB_BANNER_ID shown", "ad: AdMob banner YOUR_ADMOB_BANNER_ID hidden", "ad: AdMob banner YOUR_ADMOB_BANNER_ID destroyed" },
            Lines(Run("ShowAdmobBanner", "HideAdmobBanner", "DestroyAdmobBanner"), "ad:"));
    }

    [Fact]
    public void BackShowsTheStartAppAdThenQuitsWhenNoneIsLoaded()
    {
        NewPlayer();
        // One StartApp show first leaves an ad loaded for the first back press to use.
        Run("ShowNonIncentiveAd startapp");
        var first = Run("back");
        Assert.Contains("ad: StartApp interstitial", first);
        Assert.False(Engine.quit);
        // The second press finds no ad loaded, so back quits instead of showing one.
        Assert.DoesNotContain("ad: StartApp", Run("back"));
        Assert.True(Engine.quit);
    }
}
