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
        Assert.Equal("1(Clone)", menu.Player.name);
        Assert.Equal("8(Clone)", menu.Player2.name);
        Assert.Equal("200", HeaderMenuListener.Share.coinsLabel.text);
        Assert.True(Tagged("Header").activeSelf);
        Assert.True(BackgroundMusicController.instance.GetComponent<AudioSource>().isPlaying);
        Assert.Equal(AdConstants.States.OnBecomeActive, AdConstants.currentState);
        Assert.True(Find<AdController>().bannerView.isShowing);
    }
}
