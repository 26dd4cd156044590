/*
 * Buys the remove-ads product through UnityPurchasing, whose static pays flag decides whether the
 * purchase goes through. An unpaid purchase leaves EnableAds and the ads as they were. A paid one
 * sets EnableAds to "No", destroys the banner and stops interstitials.
 */
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;
using static Play;

public class Store
{
    [Fact]
    public void AnUnpaidRemoveAdsChangesNothing()
    {
        NewPlayer();
        Assert.Contains("store: pms.removeads not paid", Run("BuyNonConsumable"));
        Assert.Equal("Yes", PlayerPrefs.GetString("EnableAds", "Yes"));
        // One AdMob interstitial still shows after the unpaid purchase.
        Assert.Single(Lines(Run("ShowNonIncentiveAd admob"), "ad:"));
    }

    [Fact]
    public void APaidRemoveAdsEndsTheAds()
    {
        NewPlayer();
        UnityPurchasing.pays = true;
        string printed;
        try { printed = Run("BuyNonConsumable"); }
        finally { UnityPurchasing.pays = false; }
        Assert.Equal("No", PlayerPrefs.GetString("EnableAds"));
        Assert.Contains("ad: AdMob banner YOUR_ADMOB_BANNER_ID destroyed", printed);
        Assert.Empty(Lines(Run("ShowNonIncentiveAd admob"), "ad:"));
    }
}
