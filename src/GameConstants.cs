/*
 * Holds the match state that scenes share as static fields: health, stamina, points per round,
 * mode, winner, switch flags, and the coin prices and rewards. It also wraps PlayerPrefs so that
 * coins, unlocks, selected fighters, gym stats, language, match counters and World Cup progress
 * persist between sessions. Each getter supplies a default when its key is missing, so a fresh
 * install gets starting values such as 200 coins. Some setters call PlayerPrefs.Save at once; the
 * others depend on a later Save or on Unity writing prefs when the app quits. World Cup progress
 * is saved only while more than one team is still playing, and it is loaded back only when the
 * saved flag is 1.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GameConstants
{
    public enum Winner
    {
        PLAYER,
        AI,
        DRAW
    }

    public enum WinStatus
    {
        KO,
        POINTS,
        FORFIET,
        TIMEOUT,
        NONE
    }

    public enum GameMode
    {
        QUICK_MATCH, TOURNAMENT, SUDDEN_DEATH, WORLDCUP, LEAGUE, TUTORIAL, MAP
    }

    /// <summary>
    /// These statics live as long as the process, so their values carry across scene loads until
    /// code resets them.
    /// </summary>
    public static int MapLevelNo;
    public static float enemyLife;
    public static float playerLife;
    public static float enemyStamina;
    public static float playerStamina;

    public static float PLAYER_STRENGTH_VALUE;

    public static float PLAYER_DEFENCE_VALUE;

    public static float PLAYER_STAMINA_VALUE;

    public static int TOTAL_NUMBER_OF_TEAMS = 7;
    public static int totalPunchesDefendable = 1;
    public static int totalEnemyStates = 5;

    public static float ENEMY_STRENGTH_VALUE = 60;

    public static float ENEMY_DEFENCE_VALUE = 60;

    public static float ENEMY_STAMINA_VALUE = 50;

    public static float ENEMY_QUICKNESS_VALUE = 50;

    public static int currentRound = 1;

    /// <summary>
    /// Running totals across rounds; clearAllValues resets them together with the per-round lists
    /// below.
    /// </summary>
    public static float totalPlayerPoints = 0f;
    public static float totalAIPoints = 0f;

    /// <summary>
    /// One entry per finished round for each side, so the list index is the round number minus one.
    /// </summary>
    public static List<float> plRoundPoints = new List<float>();
    public static List<float> aiRoundPoints = new List<float>();

    /// <summary>
    /// Twenty prices indexed by item number: index 0 costs 0, and indices 1 to 19 each cost 200.
    /// </summary>
    public static int[] itemPrice = new int[] {
        0,200 , 200 , 200 , 200 , 200 , 200 , 200 , 200 , 200, 200,
        200, 200 , 200 , 200 , 200 , 200 , 200 , 200 , 200
    };

    /// <summary>
    /// A 45-row by 2-column table read as OpponentsPairs[row, 0] and OpponentsPairs[row, 1]; the
    /// values run from 1 to 14.
    /// </summary>
    public static int[,] OpponentsPairs = {{1,2},{11,3},{1,4},{12,5},{1,6},{11,7},{1,8},{11,9},{1,10},
        {2,3},{12,4},{2,5},{12,6},{2,7},{14,8},{2,9},{12,10},
        {3,4},{13,5},{3,6},{13,7},{3,8},{11,9},{12,10},
        {4,5},{14,6},{4,7},{14,8},{4,9},{11,10},
        {5,6},{11,7},{12,8},{13,9},{14,10},
        {6,7},{13,8},{11,9},{12,10},
        {7,8},{14,9},{13,10},
        {8,9},{11,10},
        {12,10}
    };

    /// <summary>
    /// Nine rows, and each row pairs n with n + 1 for n from 1 to 9.
    /// </summary>
    public static int[,] KnouckoutPairs = {{1,2},{2,3},{3,4},{4,5},{5,6},{6,7},{7,8},{8,9},{9,10}};

    public static int getPlayerEnergy = 20;
    public static int getPlayerStamina = 40;
    public static bool canGetEnergy = false;
    public static bool canGetStamina = false;

    public static bool isRoundOver = false;
    public static bool canPlay = true;

    public static bool isGameEnded = false;

    //Switch Values
    public static bool PlayerSwitch = false;
    public static bool EnemySwitch = false;
    public static bool PLayer1True = true;
    public static bool Enemy1True = true;
    public static bool PLayer1Back = true;
    public static bool TutorialSwitchCheck = false;
    public static bool SwitchCheck = false;
    public static bool ExceptPlayerSwitch = false;
    public static bool firstTimeCheckEnemy = true;
    public static int EpisodeNumber = 1;

    public static int PlayerLife = 1;
    public static int EnemyLife = 1;
    public static bool Player1run = false;
    public static bool Player2run = false;
    public static bool Player3run = false;
    public static bool Player4run = false;
    public static bool isTutorial = false;
    //Tutorial
    public static bool LevelUnlockButton = false;
    public static bool CharacterUnlockButton = false;
    public static bool CheckTheSwitchButtonForTutorial = false;

    /// <summary>
    /// Together with currentRound starting at 1, a match runs rounds 1 to 3, each with a time of
    /// 90.
    /// </summary>
    public static int totRounds = 3;
    public static int totTime = 90;

    public static bool shouldResetValue = false;
    public static bool shouldResetValueEnemy = false;
    public static float Player1Health;
    public static float Player2Health;
    public static float Enemy1Health;
    public static float Enemy2Health;

    public static float EnemyHealthCurrent;
    public static float PlayerHealthCurrent;
    public static int Player1index;
    public static int Player2index;

    /// <summary>
    /// Vector3 statics start at Vector3.zero until code assigns them.
    /// </summary>
    public static Vector3 currentPos, previousPos, player1ResetPos, player2ResetPos, enemy1ResetPos, enemy2ResetPos;
    public static bool NewTagSwitch;

    /// <summary>
    /// The array index is the language number stored under "MyLanguage", so reordering these
    /// entries changes what saved numbers mean.
    /// </summary>
    public static string[] lang = new string[] { "ENGLISH", "FRENCH", "CHINESE", "SPANISH",  "GERMAN", "JAPANESE", "RUSSIAN", "ITALIAN"};

    public static Image beltWon;

    public static int CurrentBelt = 0;

    public static GameMode mode;
    public static Winner winner;
    public static WinStatus winStatus;

    public static bool isEveryPlayVideoSupported = false;


    public static int neededCoinsToBuyEnergy = 100;
    public static int neededCoinsToBuyStamina = 20;

    public static int suddenDeathTournamentEntryFees = 100;
    public static int suddenDeathMatchNumber = 1;
    public static int suddenDeathTotalMatches = 8;
    public static int neededCoins = 0;
    public static int coinsToRestartSuddenDeathMatch = 100;
    public static int coinsToWinSuddenDeathMatch = 20;
    public static int totalCoinEarnKOMatchWin = 350;
    public static int coinsToLooseSuddenDeathMatch = 10;
    public static int coinsToWinSuddenDeathTournament = 100;

    public static int MaximumLevelPlayed = 0;
    public static int initialMaximumLevelPlayed = 0;

    public static string beardName, moustacheName, hairName, gloveName, skinName;

    /// <summary>
    /// Together with getMaximumLevelPlayed it persists the highest level reached; a missing key
    /// reads as 0.
    /// </summary>
    public static void saveMaximumLevelPlayed(int num)
    {
        PlayerPrefs.SetInt("MaximumLevelPlayed", num);
    }

    public static int getMaximumLevelPlayed()
    {
       return PlayerPrefs.GetInt("MaximumLevelPlayed", 0);
    }

    public static void saveinitialMaximumLevelPlayed(int num)
    {
        PlayerPrefs.SetInt("initialMaximumLevelPlayed ", num);
    }

    public static int getinitialMaximumLevelPlayed()
    {
        return PlayerPrefs.GetInt("initialMaximumLevelPlayed ", 0);
    }

    /// <summary>
    /// Puts the sudden-death run back to match 1, clears KO_Unlock and stores 1 in
    /// isSuddenMatchWinner; it does not call PlayerPrefs.Save.
    /// </summary>
    public static void SuddenDeathQuitAndResetStaticVariables()
    {
        PlayerPrefs.SetInt("SuddenDeathMatchNumber", 1);
        PlayerPrefs.SetInt("KO_Unlock", 0);

        isSuddenMatchWinner = 1;
        PlayerPrefs.SetInt("isSuddenMatchWinner",isSuddenMatchWinner);
    }

    public static void saveSuddenDeathTournament()
    {
        PlayerPrefs.SetInt("SuddenDeathMatchNumber", suddenDeathMatchNumber);
    }
    /// <summary>
    /// Defaults to 1 when nothing is saved, which matches the starting value of
    /// suddenDeathMatchNumber.
    /// </summary>
    public static void LoadSuddenDeathTournament()
    {
        suddenDeathMatchNumber = PlayerPrefs.GetInt("SuddenDeathMatchNumber", 1);
    }

    public const string INAPPKEY_PILE_OF_COINS = "com.zalbevel.playboxing.pileofcoins";
    public const string INAPPKEY_BAG_OF_COINS = "com.zalbevel.playboxing.bagofcoins";
    public const string INAPPKEY_SACK_OF_COINS = "com.zalbevel.playboxing.sackofcoins";
    public const string INAPPKEY_PITCHER_OF_COINS = "com.zalbevel.playboxing.pitcherofcoins";
    public const string INAPPKEY_TRUNK_OF_COINS = "com.zalbevel.playboxing.trunkofcoins";
    public static string INAPPKEY_REMOVEADS = "com.zalbevel.playboxing.disableads";
    public static string INAPPKEY_GERMANY_STADIUM = "ZalbeVel.PlayFootballMatch.GermanyStadium";
    public static string INAPPKEY_BRAZIL_STADIUM = "ZalbeVel.PlayFootballMatch.BrazilStadium";
    public static string FACEBOOK_SHARING_MESSAGE = "Street Fighter Boxing 3D. Love it https://itunes.apple.com/app/id";
    public static string REMOVE_ADS_KEY = "REMOVE_ADS_KEY";   

    private void Start()
    {
    }

    /// <summary>
    /// Returns true unless ADS_KEY holds 0, so ads are on by default; shouldDisplayAds reads the
    /// same key.
    /// </summary>
    public static bool shoudDisplayAds()
    {
        return PlayerPrefs.GetInt("ADS_KEY", 1) == 1;
    }


    /// <summary>
    /// Calls Save at once so the choice is on disk even if the app ends without a normal quit.
    /// </summary>
    public static void disableAds()
    {
        PlayerPrefs.SetInt("ADS_KEY", 0);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// These unlock checks treat only a stored 1 as unlocked; a missing key reads as 0.
    /// </summary>
    public static bool isKnockoutUnlocked()
    {
        return PlayerPrefs.GetInt("KNOCKOUT", 0) == 1;
    }


    public static void unlockKnockout()
    {
        PlayerPrefs.SetInt("KNOCKOUT", 1);
        PlayerPrefs.Save();
    }

    public static bool isTournamentUnlock()
    {
        return PlayerPrefs.GetInt("TOURNAMENT", 0) == 1;
    }

    public static void unLockTournament()
    {
        PlayerPrefs.SetInt("TOURNAMENT", 1);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Overwrites the whole balance rather than adding to it, so the caller must pass the new
    /// total, e.g. getCoins() + 40 after a quick-match win.
    /// </summary>
    public static void updateCoins(int coins)
    {
        PlayerPrefs.SetInt("COINS_KEY", coins);
        PlayerPrefs.Save();
    }

    public static int getCoins()
    {
        // 200 is the balance on a fresh install.
        return PlayerPrefs.GetInt("COINS_KEY", 200);
    }

    public static bool isDev = true;

    public static bool isHalfTimeAnimationRunning = false;
    public static int perfectSnatchAvailableCount = 2;

    public static bool isfirstTime = true;

    public static int signupGooglePlayServices = 0;

    public static int getEmail = 0;

    /// <summary>
    /// 86400 seconds is 24 hours.
    /// </summary>
    public static int comeBackMessageAfterSeconds = 86400;

    public static int comeBackMessagesArraySize = 0;

    public static string comeBackTitle;

    public static string[] comeBackMessages;

    public static string storeAppID = string.Empty;

    public static int ratepopubRateMeAfter = 3;

    public static string ratepopubTitle = "a";

    public static string ratepopubMessage = "a";

    public static string ratepopubOkButtonText = "a";

    public static string ratepopubLaterButtonText = "a";

    public static string ratepopubMoreGamesButtonText = "a";

    public static string ratepopubUrl = "YOUR_APP_STORE_ID";

    public static string ratepopubMoreGamesUrl = string.Empty;

    public static string shareFacebook = string.Empty;

    public static string shareTwitter = string.Empty;

    public static string shareGooglePlus = string.Empty;

    public static string shareWebsite = string.Empty;

    public const string twitterConsumerKey = "YOUR_TWITTER_CONSUMER_KEY";

    public const string twitterConsumerSecret = "YOUR_TWITTER_CONSUMER_SECRET";

    public static string GoogleAnalyticsV4Key = string.Empty;

    /// <summary>
    /// Constant, unlike the other World Cup values, so it cannot change at runtime.
    /// </summary>
    public const int wcTotalMatches = 3;
    public static int wcTournamentEntryFees = 150;
    /// <summary>
    /// League points for each result: a win is worth 2, a draw 1 and a loss 0.
    /// </summary>
    public static int wcMatchWinPoints = 2;
    public static int wcMatchLosePoints = 0;
    public static int wcMatchDrawPoints = 1;

    public static int coinsEarnWCMatchWin = 20;
    public static int coinsEarnWCMatchLose = 0;
    public static int coinsEarnWCMatchDraw = 40;

    public static int totalCoinEarnWCMatchWin = 100;

    public static int coinsToRestartwcMatch = 100;
    public static int coinsToWinCup = 300;
    public static int coinsToLooseCup = 100;

    public static string tournamentOppenentTeam;
    public static int mySelectedTeam;

    public static int wcMatchNumber = 0;
    public static int wcknockoutMatch = 0;
    public static int wctournamentSave = 0;

    public static int OpponentNumber;
    public static string OpponentPlayerName, OpponentTeamName;

    /// <summary>
    /// Untyped ArrayLists, so reads need a cast to the stored type.
    /// </summary>
    public static ArrayList wcPlayingTeams = new ArrayList();
    public static ArrayList wcKOTeams = new ArrayList();
    public static ArrayList wcSFTeams = new ArrayList();
    public static ArrayList wcFinalTeams = new ArrayList();

    public static int matchesNeedToUpgradeLevel = 5;
    public static int coinsToUnlockStadium3 = 200;
    public static int coinsToUnlockStadium2 = 250;

    public static int CoinsEarnQuickMatchWin = 40;
    public static int CoinsEarnQuickMatchLose = 20;

    public static int coinsEarnKnockoutWin = 50;
    public static int coinsEarnKnockoutLose = 20;
    public static int coinsToRestartKnockoutMatch = 99;

    public static int coinsEarntournamentMatchWin = 50;
    public static int coinsEarntournamentMatchLose = 20;
    public static int coinsEarntournamentMatchDraw = 30;

    public static int isSuddenMatchWinner;
    


    public static void wcSaveWinningTeam()
    {
        PlayerPrefs.SetString("WinningTeam", ControllerScript.winningTeam);
    }

    public static void wcLoadWinningTeam()
    {
        ControllerScript.winningTeam = PlayerPrefs.GetString("WinningTeam", string.Empty);
    }

    /// <summary>
    /// Skips the save when one or no teams remain in wcPlayingTeams. Otherwise it sets the wcSave
    /// flag, stores both match counters, logs them as an analytics screen and to the console,
    /// passes the three team lists and the winning team to storage, then flushes to disk.
    /// </summary>
    public static void wcSavetournamentStaticVariablesValue()
    {
        if (GameConstants.wcPlayingTeams.Count > 1)
        {
            PlayerPrefs.SetInt("wcSave", 1);
            PlayerPrefs.SetInt("wcMatchNumber", GameConstants.wcMatchNumber);
            PlayerPrefs.SetInt("wcKOMatchNumber", GameConstants.wcknockoutMatch);

            GoogleAnalyticsV4.instance.LogScreen("WC_STATUS_wcMatchNumber_" + GameConstants.wcMatchNumber + "_wcKOMatchNumber_" + GameConstants.wcknockoutMatch);
            Debug.Log("WC_STATUS_wcMatchNumber_" + GameConstants.wcMatchNumber + "_wcKOMatchNumber_" + GameConstants.wcknockoutMatch);

            GameStorage.wcSave(wcPlayingTeams);
            GameStorage.wcS4Save(wcSFTeams);
            GameStorage.wcFinalSave(wcFinalTeams);
            wcSaveWinningTeam();
            PlayerPrefs.Save();
        }
    }

    /// <summary>
    /// The flag is copied into wctournamentSave so that callers can check whether a saved cup
    /// exists. wcPlayingTeams is cleared before GameStorage.wcLoad runs.
    /// </summary>
    public static void wcLoadtournamentStaticVariablesValue()
    {
        wctournamentSave = PlayerPrefs.GetInt("wcSave", 0);

        if (wctournamentSave == 1)
        {
            GameConstants.wcPlayingTeams.Clear();
            GameConstants.wcMatchNumber = PlayerPrefs.GetInt("wcMatchNumber", 0);
            wcknockoutMatch = PlayerPrefs.GetInt("wcKOMatchNumber", 0);

            GameStorage.wcLoad();
            GameStorage.wcSFLoad();
            GameStorage.wcFinalLoad();
            wcLoadWinningTeam();
        }
    }

    /// <summary>
    /// Clears all four team lists and the counters, and writes the matching keys (including
    /// WorldCupUnlock 0), so a later load sees no saved cup. There is no Save call here.
    /// </summary>
    public static void wcQuitAndResetStaticVariables()
    {
        GameConstants.wcPlayingTeams.Clear();
        GameConstants.wcSFTeams.Clear();
        GameConstants.wcKOTeams.Clear();
        GameConstants.wcFinalTeams.Clear();
        GameConstants.wcMatchNumber = 0;
        wctournamentSave = 0;
        wcknockoutMatch = 0;

        PlayerPrefs.SetInt("wcSave", 0);
        PlayerPrefs.SetInt("wcMatchNumber", 0);
        PlayerPrefs.SetInt("wcKOMatchNumber", 0);
        PlayerPrefs.SetString("WinningTeam", string.Empty);
        PlayerPrefs.SetInt("WorldCupUnlock", 0);
    }


    /// <summary>
    /// The key is built from the player number, e.g. player 3 is stored under "Health3".
    /// </summary>
    public static void setHealth(int PlayerNumber, int PLAYER_HEALTH)
    {
        PlayerPrefs.SetInt("Health" + PlayerNumber, PLAYER_HEALTH);
        PlayerPrefs.Save();
    }

    public static int getHealth(int PlayerNumber)
    {
        // A player with nothing stored reads 1600.
        return PlayerPrefs.GetInt("Health" + PlayerNumber, 1600);
    }

    public static void setStamina(int PlayerNumber, int PLAYER_STAMINA)
    {
        PlayerPrefs.SetInt("Stamina" + PlayerNumber, PLAYER_STAMINA);
        PlayerPrefs.Save();
    }



    /// <summary>
    /// A player with nothing stored reads 450, under a key such as "Stamina3".
    /// </summary>
    public static int getStamina(int PlayerNumber)
    {
        return PlayerPrefs.GetInt("Stamina" + PlayerNumber, 450);
    }

    /// <summary>
    /// Writes the current static without calling Save; getDefence reads it back with a default of
    /// 45.
    /// </summary>
    public static void setDefence()
    {
        PlayerPrefs.SetFloat("Defence", PLAYER_DEFENCE_VALUE);
    }

    public static void getDefence()
    {
        PLAYER_DEFENCE_VALUE = PlayerPrefs.GetFloat("Defence", 45);
    }

    /// <summary>
    /// Writes the current static without calling Save; getStrength reads it back with a default of
    /// 30.
    /// </summary>
    public static void setStrength()
    {
        PlayerPrefs.SetFloat("Strength", PLAYER_STRENGTH_VALUE);
    }

    public static void getStrength()
    {
        PLAYER_STRENGTH_VALUE = PlayerPrefs.GetFloat("Strength", 30);
    }

    /// <summary>
    /// Refreshes PLAYER_DEFENCE_VALUE and PLAYER_STRENGTH_VALUE from storage in a single call.
    /// </summary>
    public static void loadAllPlayerGymValues()
    {
        getDefence();
        getStrength();
    }


    /// <summary>
    /// A 1 under the key marks the item as unlocked, and isItemUnlocked checks for exactly 1.
    /// </summary>
    public static void unlockItem(string key)
    {
        PlayerPrefs.SetInt(key, 1);
        PlayerPrefs.Save();
    }
    public static bool isItemUnlocked(string key)
    {
        return PlayerPrefs.GetInt(key, 0) == 1;
    }

    /// <summary>
    /// Stores a number rather than a flag. isItemUnlocked2 is true only for an exact match: after
    /// unlockItem2("X", 3), the call isItemUnlocked2("X", 3) is true and isItemUnlocked2("X", 2) is
    /// false. Because a missing key reads 0, asking for 0 is true before anything is stored.
    /// </summary>
    public static void unlockItem2(string key, int number)
    {
        PlayerPrefs.SetInt(key, number);
        PlayerPrefs.Save();
    }
    public static bool isItemUnlocked2(string key, int number)
    {
        return PlayerPrefs.GetInt(key, 0) == number;
    }
    public static int getAddNumber(string AddNumber)
    {
        return PlayerPrefs.GetInt(AddNumber, 0);
    }

    /// <summary>
    /// Sets up the starting roster; Player17 and Player24 are also the defaults of getCurrentPlayer
    /// and getCurrentPlayer2.
    /// </summary>
    public static void unlockLimitedItems()
    {
        unlockItem("Player1");
        unlockItem("Player17");
        unlockItem("Player24");
        unlockItem("Episode1");
    }

    public static void saveCurrentPlayer(int num)
    {
        PlayerPrefs.SetInt("CurrentPlayer", num);
    }

    public static int getCurrentPlayer()
    {
        return PlayerPrefs.GetInt("CurrentPlayer", 17);
    }

    public static void saveCurrentPlayer2(int num)
    {
        PlayerPrefs.SetInt("CurrentPlayer2",num);
    }

    public static int getCurrentPlayer2()
    {
        return PlayerPrefs.GetInt("CurrentPlayer2", 24);
    }


    public static string getPlayerName()
    {
        return PlayerPrefs.GetString("playerName", "You");
    }

    public static int getPlayerAge()
    {
        return PlayerPrefs.GetInt("playerAge", 20);
    }

    public static string getTempPlayerName()
    {
        return PlayerPrefs.GetString("tempPlayerName", string.Empty);
    }


    public static void wcUnlock(int unlock)
    {
        PlayerPrefs.SetInt("WorldCupUnlock", unlock);
    }

    public static int isWC_Unlocked()
    {
        return PlayerPrefs.GetInt("WorldCupUnlock", 0);
    }

    public static void koUnlock(int unlock)
    {
        PlayerPrefs.SetInt("KO_Unlock", unlock);
    }

    public static int isKO_Unlocked()
    {
        return PlayerPrefs.GetInt("KO_Unlock", 0);
    }

    /// <summary>
    /// Returns the stored value, or the argument itself when the key has never been written.
    /// </summary>
    public static int hadUserPlayedFirstTime(int key)
    {
        return PlayerPrefs.GetInt("First-Time", key);
    }

    /// <summary>
    /// Same key as above, but the result goes into the firstTimePlayed static with a fallback of 0.
    /// </summary>
    public static void getFistTimePlayed()
    {
        firstTimePlayed = PlayerPrefs.GetInt("First-Time", 0);
    }

    public static int firstTimePlayed;

    public static void setEpisodeNumber(int number)
    {
        PlayerPrefs.SetInt("EpisodeNumber", number);
    }

    /// <summary>
    /// A missing key reads 0, while the EpisodeNumber static starts at 1.
    /// </summary>
    public static int getEpisodeNumber()
    {
        return PlayerPrefs.GetInt("EpisodeNumber", 0);
    }

    public static int totalNumberOfMatchesPlayed()
    {
        return PlayerPrefs.GetInt("MatchedPlayed", 0);
    }

    /// <summary>
    /// Read, add one, write back, then Save; for example a stored 4 becomes 5.
    /// </summary>
    public static void recordAMatchComplete()
    {
        int value = totalNumberOfMatchesPlayed();
        value = value + 1;
        PlayerPrefs.SetInt("MatchedPlayed", value);
        PlayerPrefs.Save();
    }

    public static int totalNumberOfMatchesWon()
    {
        return PlayerPrefs.GetInt("MatchedWon", 0);
    }

    /// <summary>
    /// The same read-increment-save pattern as recordAMatchComplete, applied to the win counter.
    /// </summary>
    public static void recordAMatchWon()
    {
        int value = totalNumberOfMatchesWon();
        value = value + 1;
        PlayerPrefs.SetInt("MatchedWon", value);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Compares the platform language name to each entry in lang, ignoring case, and stores the
    /// index of the match. For example, French lowers to "french", matches "FRENCH" and stores 1.
    /// If nothing matches, nothing is written, so loadMyLanguage keeps any earlier value or
    /// defaults to 0.
    /// </summary>
    public static void getSystemLanguage()
    {
        Debug.Log(Application.systemLanguage);

        for (int i = 0; i <= GameConstants.lang.Length - 1; i++)
        {
            if (Application.systemLanguage.ToString().ToLower() == GameConstants.lang[i].ToLower())
            {
                PlayerPrefs.SetInt("MyLanguage", i);
            }
        }
    }

    public static void saveMyLanguage(int myLanguage)
    {
        PlayerPrefs.SetInt("MyLanguage", myLanguage);
    }

    public static int loadMyLanguage()
    {
        return PlayerPrefs.GetInt("MyLanguage",0);
    }

    /// <summary>
    /// Resets only the round points and totals; currentRound and the health values are left as they
    /// are.
    /// </summary>
    public static void clearAllValues()
    {
        plRoundPoints.Clear();
        aiRoundPoints.Clear();
        totalPlayerPoints = 0f;
        totalAIPoints = 0f;
    }

    /// <summary>
    /// Sound counts as on unless "soundEnabled" has been set to something other than 1.
    /// </summary>
    public static bool isSoundOn()
    {
        return 1 == PlayerPrefs.GetInt("soundEnabled", 1);
    }

    public static bool shouldDisplayAds()
    {
        return PlayerPrefs.GetInt("ADS_KEY", 1) == 1;
    }


    public static void turnOffAds()
    {
        PlayerPrefs.SetInt("ADS_KEY", 0);
        PlayerPrefs.Save();
    }

    public static void saveMySelectedTeam()
    {
        PlayerPrefs.SetInt("mySelectedTeam", GameConstants.mySelectedTeam);
    }

    /// <summary>
    /// Defaults to team 1 when no team has been saved.
    /// </summary>
    public static void loadMySelectedTeam()
    {
        GameConstants.mySelectedTeam = PlayerPrefs.GetInt("mySelectedTeam", 1);
    }
}
