/*
 * Plays single levels in GamePlay and checks the objective dialog, pause, help, restart and menu
 * buttons, the skins worn, pickups, the finish, the clock and death. Time.timeScale is 0 while a
 * dialog covers play and 1 while the level runs, and that setting decides whether the clock moves.
 */
using UnityEngine;
using Xunit;
using static Play;

public class Levels
{
    /// <summary>
    /// Reads a material name on the Player-tagged object: child 3, slot 0 holds the body and child
    /// 4, slot 1 holds the props.
    /// </summary>
    static string Skin(int child, int slot)
    {
        return GameObject.FindGameObjectWithTag("Player").transform.GetChild(child).GetComponent<SkinnedMeshRenderer>().materials[slot].name;
    }

    [Fact]
    public void TheLevelWaitsForItsObjectiveAndPausesHelpsRestartsAndLeaves()
    {
        NewPlayer();
        // A body id of 3 and a props id of 2 show that the saved choices are worn, and
        // UnlockedLevel 3 lets level 3 load.
        PlayerPrefs.SetInt("BodyId", 3);
        PlayerPrefs.SetInt("PropsId", 2);
        PlayerPrefs.SetInt("UnlockedLevel", 3);
        ToGamePlay(3);
        Assert.Equal("Complete all boot camp solider training within time.", Text("ObjectiveText"));
        Assert.Equal(0, Time.timeScale);
        Assert.True(Shows("Level 3"));
        Assert.Equal("Body3", Skin(3, 0));
        Assert.Equal("Props2", Skin(4, 1));

        Run("playBtnContinueOnCliCk");
        Assert.False(Shows("ObjectiveDialog"));
        Assert.Equal(1, Time.timeScale);
        Run("puaseBtnOnClick");
        Assert.True(Shows("PauseDialog"));
        Assert.Equal(0, Time.timeScale);
        Run("resumeBtnOnClick");
        Assert.False(Shows("PauseDialog"));
        Run("helpBtnOnClick");
        // The help dialog has OK but no Continue, unlike the objective dialog shown when the level
        // starts.
        Assert.True(Shows("OK") && !Shows("Continue"));
        Assert.Equal(0, Time.timeScale);
        Run("OkBtnOnClickToHideHelpDialgue");
        Assert.False(Shows("ObjectiveDialog"));
        Assert.Equal(1, Time.timeScale);

        Assert.Contains("scene GamePlay", Run("restartBtnOnClick"));
        Run("mainMenuBtnOnClick");
        Assert.Equal("MainMenuScene", Scene);
    }

    [Fact]
    public void AFirstGameWearsTheFreeSkins()
    {
        NewPlayer();
        ToGamePlay();
        // With no saved ids, the player wears Body1 and Props1.
        Assert.Equal("Body1", Skin(3, 0));
        Assert.Equal("Props1", Skin(4, 1));
    }

    [Fact]
    public void APickupGoesAndTheGoalEndsTheLevel()
    {
        NewPlayer();
        ToGamePlay();
        Run("playBtnContinueOnCliCk");
        var mesh = GameObject.Find("PickupMesh").GetComponent<Renderer>();
        // A pickup plays a sound, hides its mesh and shows a particle, and the object is gone half
        // a second later.
        Assert.Contains("sound pickup", Run("touch Pickup"));
        Assert.False(mesh.enabled);
        Assert.True(Shows("Particle"));
        Run("wait 0.5");
        Assert.False(Shows("Pickup"));

        // Game over comes between 0.4 and 0.7 s after the Finish is touched.
        Run("touch Finish", "wait 0.4");
        Assert.Equal("GamePlay", Scene);
        Run("wait 0.3");
        Assert.Equal("GameOverScene", Scene);
    }

    [Fact]
    public void TheClockRunsOutOnTimesUp()
    {
        NewPlayer();
        ToGamePlay();
        // The clock runs out between timeLimit − 1 and timeLimit + 1 seconds after Continue.
        Run("playBtnContinueOnCliCk", "wait " + (Host.timeLimit - 1));
        Assert.Equal("GamePlay", Scene);
        Assert.Contains("sound time's up", Run("wait 2"));
        Assert.Equal("GameOverScene", Scene);
        Assert.True(Shows("TimesUpDialog"));
    }

    [Fact]
    public void TheClockStandsStillWhileTheGameIsPaused()
    {
        NewPlayer();
        ToGamePlay();
        // Before Continue the time scale is 0, so five seconds of waiting leave the clock at its
        // limit.
        Run("wait 5");
        Assert.Equal(Host.timeLimit, TimerPerLevel.time);
        Run("playBtnContinueOnCliCk", "puaseBtnOnClick", "wait 5");
        // Only the short gap between Continue and pause comes off the clock, which is at least
        // 0.05 s and at most 0.5 s, and not the five seconds spent paused.
        Assert.InRange(TimerPerLevel.time, Host.timeLimit - 0.5f, Host.timeLimit - 0.05f);
    }

    [Fact]
    public void ThePlayerDiesIntoTheFailDialogAfterTwoSeconds()
    {
        NewPlayer();
        ToGamePlay();
        Run("playBtnContinueOnCliCk", "hit 100", "wait 1.5");
        Assert.Equal("GamePlay", Scene);
        // The fail dialog and its sound arrive between 1.5 and 2.1 s after the fatal hit.
        Assert.Contains("sound level failed", Run("wait 0.6"));
        Assert.True(Shows("GameOverDialog"));
    }
}
