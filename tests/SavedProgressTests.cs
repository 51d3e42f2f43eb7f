/*
 * Checks the GameConstants save helpers, imported statically. It covers defaults when nothing is
 * stored, round trips of coins, gym values, unlocks, progress, sudden death, match counts, ads and
 * language, and resets of in-memory values. Two tests rebuild the world: one starts the scene with
 * ads off, and one runs Program.Main on scripted console input and reads back the prefs file it
 * writes. WorldCupTests saves, loads and quits the world cup team lists and counters.
 */
using System;
using System.Collections;
using System.IO;
using UnityEngine;
using Xunit;
using static GameConstants;

public class SavedProgressTests : GameTest
{
    [Fact]
    public void NothingSavedGivesTheDefaults()
    {
        Assert.Equal(200, getCoins());
        // Health and stamina have one default for any fighter index, 1600 and 450, and loading gym
        // values gives defence 45 and strength 30.
        Assert.Equal(1600, getHealth(17));
        Assert.Equal(450, getStamina(30));
        loadAllPlayerGymValues();
        Assert.Equal(45f, PLAYER_DEFENCE_VALUE);
        Assert.Equal(30f, PLAYER_STRENGTH_VALUE);
        Assert.False(isItemUnlocked("Player18"));
        // isItemUnlocked2 compares a stored number with its argument, and the stored number
        // defaults to 0, so 0 passes when nothing is saved.
        Assert.True(isItemUnlocked2("Episode1724", 0));
        Assert.False(isKnockoutUnlocked() || isTournamentUnlock());
        Assert.Equal(0, isWC_Unlocked() + isKO_Unlocked());
        Assert.Equal(17, getCurrentPlayer());
        Assert.Equal(24, getCurrentPlayer2());
        Assert.Equal("You", getPlayerName());
        Assert.Equal("", getTempPlayerName());
        Assert.Equal(20, getPlayerAge());
        // With no First-Time value, the argument comes back unchanged, here 7.
        Assert.Equal(7, hadUserPlayedFirstTime(7));
        Assert.Equal(0, getEpisodeNumber() + getMaximumLevelPlayed() + getinitialMaximumLevelPlayed());
        mySelectedTeam = 5;
        // The loaders replace a stale in-memory 5 with the default 1, so a missing value still
        // overwrites memory.
        loadMySelectedTeam();
        Assert.Equal(1, mySelectedTeam);
        suddenDeathMatchNumber = 5;
        LoadSuddenDeathTournament();
        Assert.Equal(1, suddenDeathMatchNumber);
        Assert.Equal(0, totalNumberOfMatchesPlayed() + totalNumberOfMatchesWon());
        Assert.Equal(0, loadMyLanguage());
        Assert.True(shoudDisplayAds() && shouldDisplayAds());
        Assert.Equal(0, UFEGameConstants.getKnockoutMatchNumber());
    }

    [Fact]
    public void CoinsKeepTheNewTotal()
    {
        updateCoins(350);
        Assert.Equal(350, getCoins());
    }

    [Fact]
    public void HealthStaminaDefenceAndStrengthAreKept()
    {
        setHealth(20, 2100);
        setStamina(20, 650);
        PLAYER_DEFENCE_VALUE = 55;
        PLAYER_STRENGTH_VALUE = 40;
        setDefence();
        setStrength();
        // Defence and strength are saved from the static fields, so the fields are zeroed before
        // loading to show the values come from storage; fighter 21 keeps the 1600 default.
        PLAYER_DEFENCE_VALUE = PLAYER_STRENGTH_VALUE = 0;
        loadAllPlayerGymValues();
        Assert.Equal(2100, getHealth(20));
        Assert.Equal(1600, getHealth(21));
        Assert.Equal(650, getStamina(20));
        Assert.Equal(55f, PLAYER_DEFENCE_VALUE);
        Assert.Equal(40f, PLAYER_STRENGTH_VALUE);
    }

    [Fact]
    public void UnlocksAndFlagsAreKept()
    {
        unlockLimitedItems();
        unlockItem2("Episode1724", 3);
        unlockKnockout();
        unLockTournament();
        wcUnlock(1);
        koUnlock(1);
        foreach (string key in new[] { "Player1", "Player17", "Player24", "Episode1" })
            Assert.True(isItemUnlocked(key));
        // After unlockItem2 with 3, argument 3 passes and 0 no longer does, and getAddNumber reads
        // back the 3.
        Assert.True(isItemUnlocked2("Episode1724", 3));
        Assert.False(isItemUnlocked2("Episode1724", 0));
        Assert.Equal(3, getAddNumber("Episode1724"));
        Assert.True(isKnockoutUnlocked() && isTournamentUnlock());
        Assert.Equal(1, isWC_Unlocked());
        Assert.Equal(1, isKO_Unlocked());
    }

    [Fact]
    public void ProgressIsKept()
    {
        setEpisodeNumber(4);
        saveMaximumLevelPlayed(9);
        saveinitialMaximumLevelPlayed(2);
        mySelectedTeam = 6;
        saveMySelectedTeam();
        mySelectedTeam = 0;
        loadMySelectedTeam();
        PlayerPrefs.SetInt("First-Time", 1);
        // Once First-Time is stored, its value is returned instead of the argument.
        Assert.Equal(1, hadUserPlayedFirstTime(0));
        Assert.Equal(4, getEpisodeNumber());
        Assert.Equal(9, getMaximumLevelPlayed());
        Assert.Equal(2, getinitialMaximumLevelPlayed());
        Assert.Equal(6, mySelectedTeam);
    }

    [Fact]
    public void SuddenDeathIsSavedLoadedAndReset()
    {
        suddenDeathMatchNumber = 5;
        saveSuddenDeathTournament();
        suddenDeathMatchNumber = 0;
        LoadSuddenDeathTournament();
        Assert.Equal(5, suddenDeathMatchNumber);

        koUnlock(1);
        // Quitting resets the match number to 1, relocks knockout and sets isSuddenMatchWinner to
        // 1 both in memory and in PlayerPrefs.
        SuddenDeathQuitAndResetStaticVariables();
        LoadSuddenDeathTournament();
        Assert.Equal(1, suddenDeathMatchNumber);
        Assert.Equal(0, isKO_Unlocked());
        Assert.Equal(1, isSuddenMatchWinner);
        Assert.Equal(1, PlayerPrefs.GetInt("isSuddenMatchWinner"));
    }

    [Fact]
    public void MatchesPlayedAndWonAreCounted()
    {
        recordAMatchComplete();
        recordAMatchComplete();
        recordAMatchWon();
        Assert.Equal(2, totalNumberOfMatchesPlayed());
        Assert.Equal(1, totalNumberOfMatchesWon());
    }

    [Fact]
    public void EitherAdsSwitchTurnsAdsOffForBothReaders()
    {
        disableAds();
        Assert.False(shoudDisplayAds() || shouldDisplayAds());
        // Prefs are cleared between the two switches so each one is shown to work alone; either
        // one turns off both readers.
        PlayerPrefs.DeleteAll();
        turnOffAds();
        Assert.False(shoudDisplayAds() || shouldDisplayAds());
    }

    [Fact]
    public void AdsTurnedOffShowNoInterstitialNorBannerAtStart()
    {
        World.Reset();
        turnOffAds();
        // Only output written after this point is searched, so earlier ad lines in Printed cannot
        // match.
        int start = Printed.Length;
        StartScene.Build();
        Assert.DoesNotContain("Ad: ", Printed.Substring(start));
        Assert.False(Find<AdController>().bannerView.isShowing);
    }

    [Fact]
    public void ThePlayerSavesWhatTheGameSetWhenItsInputEnds()
    {
        string file = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.json");
        File.Delete(file);
        World.Reset();
        // The console input is swapped for three profile commands so Program.Main reads them, then
        // restored; button 1 is fighter 1, saved as CurrentPlayer 17.
        TextReader input = Console.In;
        Console.SetIn(new StringReader("click MainMenuListener.editPlayerButtonClicked\nclick UserProfileData.ItemButtonClicked 1\nclick UserProfileData.okBtnClicked\n"));
        Program.Main();
        Console.SetIn(input);
        // The prefs are reset from the written file before it is deleted, so the check reads the
        // value Main saved.
        PlayerPrefs.Reset(file);
        File.Delete(file);
        Assert.Equal(17, PlayerPrefs.GetInt("CurrentPlayer"));
    }

    [Fact]
    public void ResetsClearRoundPointsStatsAndKeepTheKnockoutNumber()
    {
        plRoundPoints.Add(3);
        aiRoundPoints.Add(2);
        totalPlayerPoints = 3;
        totalAIPoints = 2;
        currentRound = 2;
        // clearAllValues empties both round point lists and both totals but leaves currentRound at
        // 2.
        clearAllValues();
        Assert.Empty(plRoundPoints);
        Assert.Empty(aiRoundPoints);
        Assert.Equal(0f, totalPlayerPoints + totalAIPoints);
        Assert.Equal(2, currentRound);

        GameStatsScript.ownTeamGoals = GameStatsScript.otherTeamCorner = GameStatsScript.otherTeamPasses = 1;
        // resetStatsData zeroes all eight team counters, including those not set above.
        GameStatsScript.resetStatsData();
        Assert.Equal(0, GameStatsScript.ownTeamGoals + GameStatsScript.otherTeamGoals + GameStatsScript.ownTeamAttacks
            + GameStatsScript.otherTeamAttacks + GameStatsScript.ownTeamCorner + GameStatsScript.otherTeamCorner
            + GameStatsScript.ownTeamPasses + GameStatsScript.otherTeamPasses);

        UFEGameConstants.setKnockoutMatchNumber(6);
        Assert.Equal(6, UFEGameConstants.getKnockoutMatchNumber());
    }

    [Fact]
    public void LanguageIsFoundForEveryEntrySavedAndLoaded()
    {
        SystemLanguage system = Application.systemLanguage;
        // The real system language is restored in finally, so later tests see it even when an
        // assert fails.
        try
        {
            for (int i = 0; i < lang.Length; i++)
            {
                // Each lang entry is parsed to a SystemLanguage ignoring case, and detection must
                // then choose index i.
                Application.systemLanguage = Enum.Parse<SystemLanguage>(lang[i], true);
                getSystemLanguage();
                Assert.Equal(i, loadMyLanguage());
            }
            // A saved choice of 2 overrides a later system language, here Korean.
            saveMyLanguage(2);
            Application.systemLanguage = SystemLanguage.Korean;
            getSystemLanguage();
            Assert.Equal(2, loadMyLanguage());
        }
        finally { Application.systemLanguage = system; }
    }
}

public class WorldCupTests : GameTest
{
    /// <summary>
    /// Fills the team lists, both match numbers and the winner with known values for the save
    /// tests.
    /// </summary>
    static void Fill()
    {
        wcPlayingTeams.AddRange(new[] { "Team 1", "Team 2", "Team 3", "Team 4" });
        wcSFTeams.AddRange(new[] { "Team 1", "Team 3" });
        wcFinalTeams.Add("Team 3");
        wcMatchNumber = 2;
        wcknockoutMatch = 1;
        ControllerScript.winningTeam = "Team 3";
    }

    [Fact]
    public void TeamListsNumbersAndWinnerRoundTripAndAreLogged()
    {
        Fill();
        wcSavetournamentStaticVariablesValue();
        // Memory is changed after saving, so loading must restore every value; the save also sets
        // wctournamentSave to 1 and logs both match numbers.
        wcPlayingTeams.Add("Team 9");
        wcMatchNumber = wcknockoutMatch = 0;
        ControllerScript.winningTeam = "";
        wcLoadtournamentStaticVariablesValue();
        Assert.Equal(new ArrayList { "Team 1", "Team 2", "Team 3", "Team 4" }, wcPlayingTeams);
        Assert.Equal(new ArrayList { "Team 1", "Team 3" }, wcSFTeams);
        Assert.Equal(new ArrayList { "Team 3" }, wcFinalTeams);
        Assert.Equal(2, wcMatchNumber);
        Assert.Equal(1, wcknockoutMatch);
        Assert.Equal(1, wctournamentSave);
        Assert.Equal("Team 3", ControllerScript.winningTeam);
        Assert.Contains("Analytics screen: WC_STATUS_wcMatchNumber_2_wcKOMatchNumber_1", Printed);
    }

    [Fact]
    public void OneTeamSavesNothingAndLoadWithoutSaveKeepsMemory()
    {
        wcPlayingTeams.Add("Team 1");
        wcMatchNumber = 2;
        // With one playing team nothing is written: wctournamentSave stays 0, loading leaves
        // memory as it was, and no WC_STATUS line is logged.
        wcSavetournamentStaticVariablesValue();
        wcLoadtournamentStaticVariablesValue();
        Assert.Equal(0, wctournamentSave);
        Assert.Equal(new ArrayList { "Team 1" }, wcPlayingTeams);
        Assert.Equal(2, wcMatchNumber);
        Assert.DoesNotContain("WC_STATUS", Printed);
    }

    [Fact]
    public void QuitClearsMemoryAndTheSaveAndRelocks()
    {
        Fill();
        wcKOTeams.Add("Team 2");
        wcSavetournamentStaticVariablesValue();
        wcUnlock(1);
        // Quit empties all four lists, zeroes the counters and the save flag, relocks the world
        // cup and clears the winner, so the later loads bring nothing back.
        wcQuitAndResetStaticVariables();
        wcLoadtournamentStaticVariablesValue();
        wcLoadWinningTeam();
        Assert.Equal(0, wcPlayingTeams.Count + wcSFTeams.Count + wcKOTeams.Count + wcFinalTeams.Count);
        Assert.Equal(0, wcMatchNumber + wcknockoutMatch + wctournamentSave);
        Assert.Equal(0, isWC_Unlocked());
        Assert.Equal("", ControllerScript.winningTeam);
    }
}
