/*
 * Drives the belt (episode) menu and level map through Player commands and checks the progress
 * keys, difficulty and screen changes they produce. The default pair is players 17 and 24, so
 * unlock keys read "Episode" + player + partner + belt and star keys read "Stars_" + player + "_"
 * + partner + "_" + episode + "_" + level. Each test starts from the fresh world that GameTest
 * builds, so keys set here do not carry over.
 */
using UnityEngine;
using Xunit;
using Progress = Assets.Plugins.SmartLevelsMap.Scripts.PlayerPrefsMapProgressManager;

public class BeltMapTests : GameTest
{
    [Fact]
    public void BeltMenuUnlocksEpisodeOneForThePairAndHoldsTheHighestUnlockedBelt()
    {
        // Episode17243 is belt 3 for the pair 17/24.
        GameConstants.unlockItem("Episode17243");
        // Opening the menu is expected to unlock belt 1 for the current pair by itself.
        Do("click MainMenuListener.quickStartButtonClicked");
        EpisodeMenuSelection belts = Find<EpisodeMenuSelection>();
        Assert.True(GameConstants.isItemUnlocked("Episode17241"));
        // With belt 3 unlocked, indices 0 and 2 have no lock, while 1 and 8 still do.
        Assert.True(belts.locks[0] == null && belts.locks[2] == null);
        Assert.True(belts.locks[1] != null && belts.locks[8] != null);
        // The held-belt image is expected to show the highest unlocked belt, index 2 here.
        Assert.Same(belts.belts[2].sprite, belts.BeltHolding.sprite);
    }

    [Fact]
    public void UnlockKeysFollowTheCurrentPair()
    {
        GameConstants.saveCurrentPlayer(20);
        GameConstants.saveCurrentPlayer2(30);
        // This unlocks belt 2 for the old pair 17/24, which does not count once the pair is 20/30,
        // so the yellow belt stays locked and the click raises an alert.
        GameConstants.unlockItem("Episode17242");
        Do("click MainMenuListener.quickStartButtonClicked", "click EpisodeMenuSelection.YellowBeltButton");
        // Belt 1 for 20/30 is Episode20301, unlocked on opening the menu.
        Assert.True(GameConstants.isItemUnlocked("Episode20301"));
        Assert.NotNull(Find<AlertDialogManager>());
    }

    [Fact]
    public void UnlockedBeltSetsDifficultyAndEpisodeAndOpensTheMap()
    {
        GameConstants.unlockItem("Episode17242");
        Do("click MainMenuListener.quickStartButtonClicked", "click EpisodeMenuSelection.YellowBeltButton");
        Assert.NotNull(Find<MapMenuListener>());
        Assert.Null(Find<EpisodeMenuSelection>());
        // Yellow is belt 2 and maps to Easy; white, belt 1, maps to VeryEasy. Both the game
        // constant and the map's progress manager track the episode.
        Assert.Equal(AIDifficultyLevel.Easy, UFE.config.aiOptions.selectedDifficultyLevel);
        Assert.Equal(2, GameConstants.EpisodeNumber);
        Assert.Equal(2, Progress.Episode);
        Do("click MapMenuListener.backButtonClicked", "click EpisodeMenuSelection.WhiteBeltButton");
        Assert.Equal(AIDifficultyLevel.VeryEasy, UFE.config.aiOptions.selectedDifficultyLevel);
        Assert.Equal(1, GameConstants.EpisodeNumber);
        Assert.Equal(1, Progress.Episode);
    }

    [Theory]
    [InlineData("OrangeBeltButton", "Complete the Medium Level first", 2)]
    [InlineData("BlackBeltButton", "Complete the Red Belt first", 8)]
    public void LockedBeltShowsItsMessageAndSetsTheCurrentBelt(string belt, string message, int currentBelt)
    {
        // The "show" command prints the open dialog's texts, which the next line reads back.
        Do("click MainMenuListener.quickStartButtonClicked", "click EpisodeMenuSelection." + belt, "show");
        Assert.Contains("Text description: " + message, Printed);
        // Clicking a locked belt still records it as the current belt: orange is 2 and black is 8.
        Assert.Equal(currentBelt, GameConstants.CurrentBelt);
        Assert.NotNull(Find<EpisodeMenuSelection>());
        Assert.True(Find<AlertDialogManager>().closeButton.activeSelf);
    }

    [Fact]
    public void BeltMenuBackOpensTheMainMenu()
    {
        Do("click MainMenuListener.quickStartButtonClicked", "click EpisodeMenuSelection.Back");
        Assert.NotNull(Find<MainMenuListener>());
        Assert.Null(Find<EpisodeMenuSelection>());
    }

    [Fact]
    public void MapLevelOpensVersusUnlessThePreviousLevelHasNoStars()
    {
        Do("click MainMenuListener.quickStartButtonClicked", "click EpisodeMenuSelection.WhiteBeltButton",
            "click MapMenuListener.levelButtonClicked 3");
        Assert.NotNull(Find<AlertDialogManager>());
        Assert.Null(Find<VersusMenuListener>());
        // One star on episode 1, level 2 is enough to open level 3.
        PlayerPrefs.SetInt("Stars_17_24_1_2", 1);
        Do("click AlertDialogManager.closeButtonClicked", "click MapMenuListener.levelButtonClicked 3");
        Assert.Equal(3, GameConstants.MapLevelNo);
        Assert.NotNull(Find<VersusMenuListener>());
        Assert.Null(Find<MapMenuListener>());
    }

    [Fact]
    public void LevelLockRule()
    {
        Progress.PlayerNumber = 17; Progress.PlayerNumber2 = 24; Progress.Episode = 2;
        // Level 1 is never locked. Level 5 opens only when level 4 of the current episode has
        // stars.
        Assert.False(EpisodeMenuSelection.IsLevelLocked(1));
        Assert.True(EpisodeMenuSelection.IsLevelLocked(5));
        PlayerPrefs.SetInt("Stars_17_24_2_4", 3);
        Assert.False(EpisodeMenuSelection.IsLevelLocked(5));
        // The stars key holds the episode, so episode 3 looks for Stars_17_24_3_4, finds nothing,
        // and level 5 locks again.
        Progress.Episode = 3;
        Assert.True(EpisodeMenuSelection.IsLevelLocked(5));
    }

    [Fact]
    public void MapBackOpensTheBeltMenu()
    {
        Do("click MainMenuListener.quickStartButtonClicked", "click EpisodeMenuSelection.WhiteBeltButton", "click MapMenuListener.backButtonClicked");
        Assert.NotNull(Find<EpisodeMenuSelection>());
        Assert.Null(Find<MapMenuListener>());
    }
}
