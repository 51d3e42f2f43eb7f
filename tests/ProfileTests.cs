/*
 * Opens the profile from the main menu and checks its fighter picker: locks, buy buttons and
 * prices, buying with coins or a video, and saving with OK or leaving with back. Item buttons
 * count from 1, and the asserts tie button n to the saved key Player(n + 16) and to locks[n - 1];
 * button 3, for example, matches Player19 and locks[2]. Buttons 10, 11 and 12 are used here with
 * the second fighter's controls.
 */
using UnityEngine;
using Xunit;

public class ProfileTests : GameTest
{
    UserProfileData Profile()
    {
        Do("click MainMenuListener.editPlayerButtonClicked");
        return Find<UserProfileData>();
    }

    [Fact]
    public void ProfileOpensWithTheSavedNameBothFightersAndTheirLocksRemoved()
    {
        PlayerPrefs.SetString("playerName", "Sam");
        UserProfileData profile = Profile();
        Assert.Equal("Sam", profile.nameLabel.text);
        Assert.Equal("1(Clone)", profile.Player.name);
        Assert.Equal("8(Clone)", profile.Player2.name);
        // Defaults 17 and 24 make fighters 1 and 8 current, so locks 0 and 7 are removed while
        // others such as 1 and 13 remain.
        Assert.True(profile.locks[0] == null && profile.locks[7] == null);
        Assert.True(profile.locks[1] != null && profile.locks[13] != null);
        Assert.True(GameConstants.isItemUnlocked("Player1") && GameConstants.isItemUnlocked("Episode1"));
    }

    [Fact]
    public void PickingALockedFighterShowsItsBuyButtonAndPrice()
    {
        UserProfileData profile = Profile();
        Do("click UserProfileData.ItemButtonClicked 3");
        Assert.True(profile.buyButton.activeSelf);
        Assert.False(profile.okButton.activeSelf);
        // Prices count from 0, so button 3 shows itemPrice[2], and the pick also swaps in that
        // fighter's model.
        Assert.Equal("" + GameConstants.itemPrice[2], profile.itemCost.text);
        Assert.Equal("3(Clone)", profile.Player.name);
        // Fighter 1 is unlocked, so picking it shows OK instead of buy.
        Do("click UserProfileData.ItemButtonClicked 1");
        Assert.False(profile.buyButton.activeSelf);
        Assert.True(profile.okButton.activeSelf);
        Do("click UserProfileData.ItemButtonClicked 12");
        Assert.True(profile.buyButton2.activeSelf);
        Assert.Equal("12(Clone)", profile.Player2.name);
    }

    [Fact]
    public void BuyingTakesThePriceAndUnlocksOrSaysCoinsAreShort()
    {
        UserProfileData profile = Profile();
        Do("click UserProfileData.ItemButtonClicked 3", "click UserProfileData.unlockItem");
        Assert.Equal("bought successfully", profile.status.text);
        Assert.True(GameConstants.isItemUnlocked("Player19"));
        Assert.Equal(200 - GameConstants.itemPrice[2], GameConstants.getCoins());
        Assert.True(profile.locks[2] == null);
        Assert.False(profile.buyButton.activeSelf);
        // After fighter 3 is bought, the coins left do not cover item 10, so Player26 stays locked
        // and its lock stays in place.
        Do("click UserProfileData.ItemButtonClicked 10", "click UserProfileData.unlockItem2");
        Assert.Equal("not enough Coins", profile.status.text);
        Assert.False(GameConstants.isItemUnlocked("Player26"));
        Assert.True(profile.locks[9] != null);
    }

    [Fact]
    public void AWatchedVideoUnlocksThePickedFighter()
    {
        UserProfileData profile = Profile();
        Do("click UserProfileData.ItemButtonClicked 11", "click UserProfileData.WatchAddAlertDialog2");
        Assert.NotNull(Find<CoinsAlertDialog>());
        Do("click CoinsAlertDialog.WatchVideoAdsClicked");
        Assert.True(GameConstants.isItemUnlocked("Player27"));
        Assert.True(profile.locks[10] == null);
        // The video path unlocks fighter 11 without spending coins and closes the dialog.
        Assert.Equal(200, GameConstants.getCoins());
        Assert.Null(Find<CoinsAlertDialog>());
    }

    [Fact]
    public void OkSavesTheNameAndUnlockedPicksThenOpensTheMainMenu()
    {
        GameConstants.unlockItem("Player18");
        UserProfileData profile = Profile();
        // Player18 is unlocked first, so fighter 2 is saved as 18, while locked item 10 does not
        // replace the second fighter, which stays at its default 24.
        Do("click UserProfileData.ItemButtonClicked 2", "click UserProfileData.ItemButtonClicked 10");
        profile.nameLabel.text = "Ali";
        Do("click UserProfileData.okBtnClicked");
        Assert.Equal("Ali", GameConstants.getPlayerName());
        Assert.Equal("Ali", GameConstants.getTempPlayerName());
        Assert.Equal(18, GameConstants.getCurrentPlayer());
        Assert.Equal(24, GameConstants.getCurrentPlayer2());
        Assert.Equal("CharacterAvatar/2", HeaderMenuListener.Share.avatar.sprite.name);
        // The main menu is checked only after a one-second wait.
        Do("wait 1");
        Assert.Equal("2(Clone)", Find<MainMenuListener>().Player.name);
        Assert.Null(Find<UserProfileData>());
    }

    [Fact]
    public void BackOpensTheMainMenu()
    {
        Profile();
        Do("click UserProfileData.backButtonClicked");
        Assert.NotNull(Find<MainMenuListener>());
        Assert.Null(Find<UserProfileData>());
    }
}
