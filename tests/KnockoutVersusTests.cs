/*
 * Drives the knockout ladder and the versus screen through Do commands and checks what they show,
 * save and charge. Ladder stores a knockout match number and opens career mode. KnockoutVersus
 * then clicks the ladder's next button and returns the versus screen, so most tests start from a
 * chosen rung. The map-mode theory skips both helpers and builds the versus menu straight from its
 * prefab after setting the episode and level.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using Progress = Assets.Plugins.SmartLevelsMap.Scripts.PlayerPrefsMapProgressManager;

public class KnockoutVersusTests : GameTest
{
    void Ladder(int number)
    {
        // The number is set before the career click so the ladder opens on that rung.
        UFEGameConstants.setKnockoutMatchNumber(number);
        Do("click MainMenuListener.GoToCareerModeScreen");
    }

    VersusMenuListener KnockoutVersus(int number)
    {
        Ladder(number);
        Do("click SuddenDeathTournamentScript.nextButtonClicked");
        return Find<VersusMenuListener>();
    }

    [Fact]
    public void LadderShowsTheRivalsByTheSavedKnockoutNumber()
    {
        Ladder(3);
        SuddenDeathTournamentScript ladder = Find<SuddenDeathTournamentScript>();
        Assert.Equal(UFE.config.characters[1].characterName, ladder.playerNames[0].text);
        Assert.Equal(UFE.config.characters[8].characterName, ladder.playerNames[7].text);
        Assert.Equal("8", ladder.playerRank[0].text);
        // Rung 3 means three rivals beaten: the first three statuses read K.O, the fourth Fight
        // and the fifth Locked, and the rival index is 4, one past the number.
        Assert.Equal(new[] { "K.O", "K.O", "K.O", "Fight", "Locked" }, System.Array.ConvertAll(ladder.playerstatus, t => t.text)[..5]);
        Assert.Equal("Knockout all enemies.", ladder.message.text);
        Assert.Equal(4, UFEBridgeScript.instance.enemyIndex);
        Assert.True(Tagged("Header").activeSelf);
        Assert.True(Find<AdController>().bannerView.isShowing);
    }

    [Fact]
    public void LadderNextOpensVersusUntilTheLastRivalThenAsksToPlayAgain()
    {
        Assert.NotNull(KnockoutVersus(7));
        Do("click VersusMenuListener.backButtonClicked");
        // Ladder names run from index 0 to 7, so on rung 8 the next click shows a play-again
        // prompt instead of versus, and confirming it resets the number to 0.
        UFEGameConstants.setKnockoutMatchNumber(8);
        Do("click SuddenDeathTournamentScript.nextButtonClicked", "show");
        Assert.Contains("want to play again?", Printed);
        Assert.Null(Find<VersusMenuListener>());
        Do("click AlertDialogManager.confirmButtonClicked");
        Assert.Equal(0, UFEGameConstants.getKnockoutMatchNumber());
        Assert.NotNull(Find<MainMenuListener>());
        Assert.Null(Find<SuddenDeathTournamentScript>());
    }

    [Fact]
    public void LadderBackOpensTheMainMenu()
    {
        Ladder(0);
        Do("click SuddenDeathTournamentScript.backButtonClicked");
        Assert.NotNull(Find<MainMenuListener>());
        Assert.Null(Find<SuddenDeathTournamentScript>());
    }

    [Fact]
    public void KnockoutVersusShowsTheNextPairNamesModelsAndSavedBars()
    {
        // Bars are fractions of 5000 health and 2000 stamina, so 2500 and 1000 both read 0.5; 17
        // is the default current fighter.
        GameConstants.setHealth(17, 2500);
        GameConstants.setStamina(17, 1000);
        VersusMenuListener versus = KnockoutVersus(2);
        Assert.Equal(3, UFEBridgeScript.instance.enemyIndex);
        Assert.Equal(4, UFEBridgeScript.instance.enemy2Index);
        Assert.Equal(UFE.config.characters[3].characterName, versus.player2Name.text);
        // Player1 and Player3 are the player's fighters 1 and 8, Player2 is rival 3 and Player4 is
        // the second rival 4.
        Assert.Equal(new[] { "1(Clone)", "3(Clone)", "8(Clone)", "4(Clone)" },
            new[] { "Player1", "Player2", "Player3", "Player4" }.Select(t => Tagged(t).name));
        Assert.Equal(0.5f, versus.ownhealth.value);
        Assert.Equal(0.5f, versus.ownGauge.value);
        // Opponent life here is 1000 plus 300 per rival index: 1000 + 300 * 3 = 1900 for rung 2.
        Assert.Equal(1000 + 300 * 3, UFE.config.characters[3].lifePoints);
    }

    [Theory]
    [InlineData(1, 1, 1200, 1, 2)]
    [InlineData(1, 2, 900, 11, 3)]
    [InlineData(3, 5, 1600, 4, 7)]
    public void MapVersusPairsAndOpponentLifeFollowEpisodeAndLevel(int episode, int level, int life, int enemy, int enemy2)
    {
        GameConstants.EpisodeNumber = episode;
        Progress.Episode = episode;
        GameConstants.MapLevelNo = level;
        UFE.gameMode = GameMode.MapMode;
        Object.Instantiate(Resources.Load("SubMenus/VersusMenu"));
        Assert.Equal(enemy, UFEBridgeScript.instance.enemyIndex);
        Assert.Equal(enemy2, UFEBridgeScript.instance.enemy2Index);
        Assert.Equal(life, UFE.config.characters[enemy].lifePoints);
        // Second opponent life is 500 + 100 per level + 200 per episode, so the three rows give
        // 800, 900 and 1600.
        Assert.Equal(500 + 100 * level + 200 * episode, UFE.config.characters[enemy2].lifePoints);
    }

    [Fact]
    public void AddHealthAndPowerSpendCoinsAndSave()
    {
        VersusMenuListener versus = KnockoutVersus(0);
        // From the defaults of 1600 health, 450 stamina and 200 coins, one health buy adds 100 and
        // one power buy adds 20, for 150 coins in all.
        Do("click VersusMenuListener.addHealth", "click VersusMenuListener.addPower");
        Assert.Equal(1700, GameConstants.getHealth(17));
        Assert.Equal(470, GameConstants.getStamina(17));
        Assert.Equal(50, GameConstants.getCoins());
        Assert.Equal("50", HeaderMenuListener.Share.coinsLabel.text);
        Assert.Equal(1700 / 5000f, versus.ownhealth.value);
        Assert.Equal(470 / 2000f, versus.ownGauge.value);
    }

    [Fact]
    public void WithoutCoinsTheCoinDialogTellsWhatIsMissingAndNothingChanges()
    {
        GameConstants.updateCoins(30);
        KnockoutVersus(0);
        Do("click VersusMenuListener.addPower", "show");
        // With 30 coins a power buy is 70 short, so it costs 100, and a health buy is 20 short, so
        // it costs 50; neither buy changes any value.
        Assert.Contains("Text requiredCoinsLabel: 70", Printed);
        Assert.Equal(450, GameConstants.getStamina(17));
        Do("click CoinsAlertDialog.exitButton", "click VersusMenuListener.addHealth", "show");
        Assert.Contains("Text requiredCoinsLabel: 20", Printed);
        Assert.Equal(1600, GameConstants.getHealth(17));
        Assert.Equal(30, GameConstants.getCoins());
    }

    [Fact]
    public void FullBarsTakeNoMore()
    {
        // Bars already at 5000 and 2000 take neither buy, so the 200 default coins stay and no
        // coin dialog opens.
        GameConstants.setHealth(17, 5000);
        GameConstants.setStamina(17, 2000);
        KnockoutVersus(0);
        Do("click VersusMenuListener.addHealth", "click VersusMenuListener.addPower");
        Assert.Equal(200, GameConstants.getCoins());
        Assert.Null(Find<CoinsAlertDialog>());
    }

    [Fact]
    public void ChangeOpponentWrapsRoundOneToFourteen()
    {
        VersusMenuListener versus = KnockoutVersus(0);
        // Rung 0 starts at rival 1, so down wraps to 14, and two ups go from 14 to 1 to 2; each
        // change updates the name, the Player2 model and player2Character.
        Do("click VersusMenuListener.changeEnemyIndexDown");
        Assert.Equal(14, UFEBridgeScript.instance.enemyIndex);
        Assert.Equal(UFE.config.characters[14].characterName, versus.player2Name.text);
        Assert.Equal("14(Clone)", Tagged("Player2").name);
        Do("click VersusMenuListener.changeEnemyIndexUp", "click VersusMenuListener.changeEnemyIndexUp");
        Assert.Equal(2, UFEBridgeScript.instance.enemyIndex);
        Assert.Same(UFE.config.characters[2], UFE.config.player2Character);
        Assert.Equal("2(Clone)", Tagged("Player2").name);
    }

    [Fact]
    public void NextOpensTheWarmUp()
    {
        KnockoutVersus(0);
        Do("click VersusMenuListener.nextMatchButtonClicked");
        Assert.NotNull(Find<WarmUpPlayersMenuListener>());
        Assert.Null(Find<VersusMenuListener>());
    }

    [Fact]
    public void BackGoesWhereTheModeCameFromAndRemovesTheModels()
    {
        KnockoutVersus(0);
        // Back returns by mode: knockout goes to the ladder, map to the map menu and versus to the
        // main menu, and each removes the tagged fighter models.
        Do("click VersusMenuListener.backButtonClicked");
        Assert.NotNull(Find<SuddenDeathTournamentScript>());
        Assert.Null(Tagged("Player1") ?? Tagged("Player2") ?? Tagged("Player3") ?? Tagged("Player4"));
        Do("click SuddenDeathTournamentScript.backButtonClicked", "click MainMenuListener.quickStartButtonClicked",
            "click EpisodeMenuSelection.WhiteBeltButton", "click MapMenuListener.levelButtonClicked 1", "click VersusMenuListener.backButtonClicked");
        Assert.NotNull(Find<MapMenuListener>());
        UFE.gameMode = GameMode.VersusMode;
        Object.Instantiate(Resources.Load("SubMenus/VersusMenu"));
        Do("click VersusMenuListener.backButtonClicked");
        Assert.NotNull(Find<MainMenuListener>());
        Assert.Null(Tagged("Player4"));
    }
}
