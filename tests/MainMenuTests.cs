/*
 * Starts from the main menu present when each test begins and checks each button: where it leads,
 * which game mode and CPU sides it sets, and what it does to sound, saved values, coins, links and
 * quitting. Results are read from found components, tagged objects, static state or the Printed
 * output.
 */
using UnityEngine;
using Xunit;

public class MainMenuTests : GameTest
{
    [Fact]
    public void StartOpensTheMainMenuWithBothFightersCoinsMusicAdsAndBanner()
    {
        MainMenuListener menu = Find<MainMenuListener>();
        Assert.NotNull(menu);
        Assert.Equal(UFEBridgeScript.MenuState.MAIN_MENU, UFEBridgeScript.state);
        // Fighters 1 and 8 are the default picks, and 200 is the default coin count.
        Assert.Equal("1(Clone)", menu.Player.name);
        Assert.Equal("8(Clone)", menu.Player2.name);
        Assert.Equal("200", HeaderMenuListener.Share.coinsLabel.text);
        Assert.True(Tagged("Header").activeSelf);
        Assert.True(BackgroundMusicController.instance.GetComponent<AudioSource>().isPlaying);
        Assert.Equal(AdConstants.States.OnBecomeActive, AdConstants.currentState);
        Assert.True(Find<AdController>().bannerView.isShowing);
    }

    [Fact]
    public void LaterVisitsReportOnMainMenu()
    {
        // Coming back from the profile shows the menu a second time, which sets the ad state to
        // OnMainMenu instead of OnBecomeActive.
        Do("click MainMenuListener.editPlayerButtonClicked", "click UserProfileData.backButtonClicked");
        Assert.NotNull(Find<MainMenuListener>());
        Assert.Equal(AdConstants.States.OnMainMenu, AdConstants.currentState);
    }

    [Fact]
    public void QuickStartOpensTheBeltMenuInMapModeAgainstTheCpu()
    {
        Do("click MainMenuListener.quickStartButtonClicked");
        Assert.NotNull(Find<EpisodeMenuSelection>());
        Assert.Null(Find<MainMenuListener>());
        Assert.Equal(GameMode.MapMode, UFE.gameMode);
        Assert.Equal(GameConstants.GameMode.MAP, GameConstants.mode);
        // Quick start puts the CPU on side 2 only, leaving side 1 to the player.
        Assert.True(UFE.GetCPU(2));
        Assert.False(UFE.GetCPU(1));
    }

    [Fact]
    public void CareerOpensTheKnockoutLadder()
    {
        Do("click MainMenuListener.GoToCareerModeScreen");
        Assert.NotNull(Find<SuddenDeathTournamentScript>());
        Assert.Equal(GameMode.KnockoutMode, UFE.gameMode);
    }

    [Fact]
    public void EditPlayerOpensTheProfile()
    {
        Do("click MainMenuListener.editPlayerButtonClicked");
        Assert.NotNull(Find<UserProfileData>());
    }

    [Fact]
    public void SettingsOpenUfeOptions()
    {
        Do("click MainMenuListener.settingButtonClicked");
        Assert.NotNull(GameObject.Find("UFE Options Screen"));
        Assert.Null(Find<MainMenuListener>());
    }

    [Fact]
    public void CheckedSoundToggleTurnsSoundAndMusicOffAndUncheckedOn()
    {
        AudioSource music = BackgroundMusicController.instance.GetComponent<AudioSource>();
        // The argument is the toggle's checked state: true turns sound and music off in every
        // store and stops the music, and false turns them on again.
        Do("click MainMenuListener.SoundOnOff true");
        Assert.False(UFE.config.sound || UFE.config.music);
        Assert.False(ControllerScript.isSoundOn() || GameConstants.isSoundOn());
        Assert.False(music.isPlaying);
        Do("click MainMenuListener.SoundOnOff false");
        Assert.True(UFE.config.sound && UFE.config.music && GameConstants.isSoundOn());
        Assert.True(music.isPlaying);
    }

    [Fact]
    public void ClearAllForgetsEverySavedValue()
    {
        // Coins and an unlocked Player20 are written first so clear all has something to erase;
        // coins then read the default 200 again.
        GameConstants.updateCoins(20);
        GameConstants.unlockItem("Player20");
        Do("click MainMenuListener.clearAllClicked");
        Assert.Equal(200, GameConstants.getCoins());
        Assert.False(GameConstants.isItemUnlocked("Player20"));
    }

    [Fact]
    public void LinksOpenTheirAddresses()
    {
        // The added link object gives the OpenUrlOnButtonClick click a target; each link click
        // prints an Open URL line that the asserts look for.
        new GameObject("link").AddComponent<OpenUrlOnButtonClick>().androidURL = "com.example.other";
        Do("click MainMenuListener.RateUsButtonClicked", "click MainMenuListener.moreGames", "click MainMenuListener.YoutubeLink",
            "click MainMenuListener.MoreGamesLink", "click OpenUrlOnButtonClick.OnClick",
            "click MainMenuListener.quickStartButtonClicked", "click EpisodeMenuSelection.MoreGamesLink");
        Assert.Contains("Open URL: https://play.google.com/store/apps/details?id=" + AdConstants.packageName, Printed);
        Assert.Contains("Open URL: " + AdConstants.developerAccountLink, Printed);
        Assert.Contains("Open URL: https://www.youtube.com/", Printed);
        Assert.Contains("Open URL: https://play.google.com/store/apps/details?id=com.example.other", Printed);
        Assert.Contains("Open URL: https://play.google.com/store/apps/developer?id=Example%20Studio&hl=en", Printed);
    }

    [Fact]
    public void MusicCreditShowsForThreeSeconds()
    {
        // The credit text is still shown at 2.5 seconds and hidden by 3.1, so it stays up for
        // three seconds.
        Do("click MainMenuListener.MusicCreditClicked", "wait 2.5");
        Assert.True(Find<MainMenuListener>().MusicText.activeSelf);
        Do("wait 0.6");
        Assert.False(Find<MainMenuListener>().MusicText.activeSelf);
    }

    [Fact]
    public void WatchingAVideoAddsItsCoinsToTheHeader()
    {
        Do("click MainMenuListener.WatchVideoAdsClicked");
        // The reward is added to the default 200, and the header shows the new total as text.
        Assert.Equal(200 + AdConstants.rewardedVideoCoins, GameConstants.getCoins());
        Assert.Equal("" + GameConstants.getCoins(), HeaderMenuListener.Share.coinsLabel.text);
    }

    [Theory]
    [InlineData("key Escape")]
    [InlineData("click MainMenuListener.exitButton")]
    public void EscapeOrExitQuits(string command)
    {
        // Both the Escape key and the exit button end with Application.isQuitting set.
        Do(command);
        Assert.True(Application.isQuitting);
    }
}
