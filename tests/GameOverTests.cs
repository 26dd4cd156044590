/*
 * Wins levels and checks the reward texts, the Cash and UnlockedLevel prefs, the rating dialog and
 * the buttons that leave the game-over screen. WinLevel continues past the objective, touches
 * Finish and waits a second, so every check reads the game-over screen.
 */
using UnityEngine;
using Xunit;
using static Play;

public class GameOverTests
{
    [Fact]
    public void AWinPaysOpensTheNextLevelAndAsksForARating()
    {
        NewPlayer();
        ToGamePlay();
        Assert.Contains("sound level complete", WinLevel());
        // The bonus is whole seconds left times ten: with 57.4 s left, (int)57.4 gives 57 and the
        // bonus is 570. Cash starts at 0 after NewPlayer, so it ends at the total of 3570.
        int bonus = (int)TimerPerLevel.time * 10;
        Assert.Equal(new[] { "3000", bonus.ToString(), (3000 + bonus).ToString() }, new[] { Text("LevelReward"), Text("TimeBonus"), Text("Total") });
        Assert.Equal(3000 + bonus, PlayerPrefs.GetInt("Cash"));
        Assert.Equal(2, PlayerPrefs.GetInt("UnlockedLevel"));
        Assert.True(Shows("NextButton"));
        // OnCross closes the rating dialog without a rating.
        Run("OnCross");
        Assert.False(Shows("RateUsDialog"));

        // level 1 again: nothing more opens, and the rating is asked again until given
        Run("OnRestartBtnClick");
        Assert.Equal("GamePlay", Scene);
        WinLevel();
        // Winning level 1 again leaves UnlockedLevel at 2.
        Assert.Equal(2, PlayerPrefs.GetInt("UnlockedLevel"));
        // OnFeedback only closes the dialog, and the next win asks for a rating again.
        Run("OnFeedback");
        Assert.False(Shows("RateUsDialog"));
        Run("OnRestartBtnClick");
        WinLevel();
        Assert.Contains("open url YOUR_RATE_US_URL", Run("OnReview"));
        Run("OnRestartBtnClick");
        WinLevel();
        // After OnReview has opened the rating URL, a win no longer brings up the dialog.
        Assert.False(Shows("RateUsDialog"));

        Run("OnNextBtnClick");
        Assert.Equal("characterSelection", Scene);
        Assert.Equal(2, PlayerPrefs.GetInt("LevelID"));
        // Level 2 is left by dying ("hit 100" and then just over two seconds) and pressing the
        // main menu button from the fail dialog.
        Run("OnButton Select", "SelectLevel 1", "playBtnContinueOnCliCk", "hit 100", "wait 2.1", "OnMainMenueBtnClick");
        Assert.Equal("MainMenuScene", Scene);
    }

    [Fact]
    public void WinningTheLastLevelOpensNoSixteenth()
    {
        NewPlayer();
        PlayerPrefs.SetInt("UnlockedLevel", 15);
        ToGamePlay(15);
        WinLevel();
        Assert.Equal(15, PlayerPrefs.GetInt("UnlockedLevel"));
        Assert.False(Shows("NextButton"));
        Run("OnMainMenueBtnClick");
        ToLevelSelection();
        // Level 15's button carries the "_2" sprite that a chosen level gets.
        Assert.Equal("15_2", GameObject.Find("15").GetComponent<UnityEngine.UI.Image>().sprite.name);
        Assert.Equal(15, PlayerPrefs.GetInt("LevelID"));
    }
}
