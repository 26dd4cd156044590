/*
 * Walks through the main menu's exit dialog, the advert scene, the character shop and level
 * selection. The tests check panel visibility, locks, Cash and the saved ids, and which scene each
 * button loads.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

public class Menus
{
    [Fact]
    public void TheMainMenuAsksBeforeQuittingAndPlays()
    {
        NewPlayer();
        // Back on the main menu shows a Unity interstitial and opens the exit dialog.
        Assert.Contains("ad: Unity interstitial", Run("back"));
        Assert.True(Shows("ExitDialog"));
        Run("NoButtonOnClick");
        Assert.False(Shows("ExitDialog"));
        Assert.Contains("quit", Run("YesButtonOnClick"));
        Run("playPressed");
        Assert.Equal("InGame_Adverts", Scene);
    }

    [Fact]
    public void BothAdvertButtonsGoToTheShop()
    {
        NewPlayer();
        Run("playPressed", "advertisement_PlayNow");
        Assert.Equal("characterSelection", Scene);
        Run("OnButton Back", "playPressed", "advertisement_TryLater");
        Assert.Equal("characterSelection", Scene);
    }

    [Fact]
    public void TheShopSellsSkinsOnlyForTheCashAndPlaysOnlyOwnedOnes()
    {
        NewPlayer();
        Run("playPressed", "advertisement_TryLater", "OnButton Head");
        Assert.True(Shows("HeadItems"));
        Assert.False(Shows("BodyItems"));
        Run("OnButton Props");
        Assert.True(Shows("PropsItems"));
        Assert.False(Shows("HeadItems"));

        // without the cash: a preview, still locked, and Select can't be pressed
        Run("OnButton Body", "OnButton Body2");
        // Pressing an unbought item previews its material, while BodyId stays 0 and the item's
        // first child stays active.
        Assert.Equal("Body2", GameObject.Find("soldier_body").GetComponent<SkinnedMeshRenderer>().material.name);
        Assert.True(GameObject.Find("Body2").transform.GetChild(0).gameObject.activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt("BodyId"));
        Assert.False(GameObject.Find("Select").GetComponent<Button>().interactable);
        Assert.Contains("Select can't be pressed", Run("OnButton Select"));
        Assert.Equal("characterSelection", Scene);

        // Ten EarnCash rewards make 10000, and buying Body2 then leaves Cash at exactly 0.
        for (int i = 0; i < 10; i++) Run("OnButton EarnCash");
        Run("OnButton Body2");
        Assert.Equal(0, PlayerPrefs.GetInt("Cash"));
        Assert.Equal("0", Text("CashText"));
        var body2 = GameObject.Find("Body2").transform;
        // After the purchase, neither of Body2's first two children is active.
        Assert.False(body2.GetChild(0).gameObject.activeSelf || body2.GetChild(1).gameObject.activeSelf);
        Assert.Equal(2, PlayerPrefs.GetInt("BodyId"));

        Run("OnButton Select");
        Assert.Equal("LevelSelectionScene", Scene);
        // OnBack returns from level selection to the shop, and Back then goes to the main menu.
        Run("OnBack", "OnButton Back");
        Assert.Equal("MainMenuScene", Scene);
    }

    [Fact]
    public void OnlyAnOpenLevelLoads()
    {
        NewPlayer();
        ToLevelSelection();
        // Level 1's first child is inactive, and choosing level 2 with nothing won opens
        // LockDialog.
        Assert.False(GameObject.Find("1").transform.GetChild(0).gameObject.activeSelf);
        Run("SelectLevel 2");
        Assert.True(Shows("LockDialog"));
        Run("okBtnOnClick");
        Assert.False(Shows("LockDialog"));

        // with level 1 won, level 1 chosen again takes the highlight from level 2
        PlayerPrefs.SetInt("UnlockedLevel", 2);
        // Level selection is reloaded through the shop so that it reads the new UnlockedLevel.
        Run("OnBack", "OnButton Select");
        var one = GameObject.Find("1").GetComponent<Image>();
        Run("SelectLevel 1");
        Assert.Equal("1_2", one.sprite.name);
        Assert.Equal(1, PlayerPrefs.GetInt("LevelID"));
        Assert.Equal("GamePlay", Scene);
    }
}
