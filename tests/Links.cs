/*
 * Presses every link button on the main menu, in the advert scene and on the game-over screen, and
 * compares the "open url" lines they print.
 */
using System.Linq;
using Xunit;
using static Play;

public class Links
{
    [Fact]
    public void EachLinkButtonOpensItsOwnLink()
    {
        NewPlayer();
        var menu = Lines(Run("moreAppsPressed", "RateUsPressed", "privacy_policy_Open", "facebook_Link_Open", "app_1_btn", "app_2_btn",
            "app_3_btn", "app_4_btn", "app_5_btn", "app_6_btn", "app_7_btn", "app_8_btn"), "open url");
        // Twelve buttons print twelve different URLs.
        Assert.Equal(12, menu.Distinct().Count());

        Run("playPressed");
        var advert = Lines(Run("advertisement_PlayNow"), "open url");
        Assert.Single(advert);
        Assert.DoesNotContain(advert[0], menu);
        Assert.Equal("characterSelection", Scene);

        Run("OnButton Select", "SelectLevel 1");
        WinLevel();
        // The game-over review button opens the same URL as RateUsPressed, which is menu[1].
        Assert.Equal(new[] { menu[1] }, Lines(Run("OnReview"), "open url"));
    }
}
