/*
 * Stores each world cup team list in PlayerPrefs as a count under key + "Count" and one string per
 * team under key + index, such as wcSFTeams0. Each load refills the matching GameConstants list,
 * and wcS4Save pairs with wcSFLoad.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// Keeps the world cup's team lists in PlayerPrefs: a count and one string a team.
/// </summary>
public class GameStorage
{
    public static void wcSave(ArrayList teams)
    {
        save("wcPlayingTeams", teams);
    }

    public static void wcS4Save(ArrayList teams)
    {
        save("wcSFTeams", teams);
    }

    public static void wcFinalSave(ArrayList teams)
    {
        save("wcFinalTeams", teams);
    }

    public static void wcLoad()
    {
        load("wcPlayingTeams", GameConstants.wcPlayingTeams);
    }

    public static void wcSFLoad()
    {
        load("wcSFTeams", GameConstants.wcSFTeams);
    }

    public static void wcFinalLoad()
    {
        load("wcFinalTeams", GameConstants.wcFinalTeams);
    }

    private static void save(string key, ArrayList teams)
    {
        PlayerPrefs.SetInt(key + "Count", teams.Count);
        for (int i = 0; i < teams.Count; i++)
        {
            // Entries are saved as strings, so they load back as strings, and a null entry becomes
            // an empty string.
            PlayerPrefs.SetString(key + i, "" + teams[i]);
        }
    }

    private static void load(string key, ArrayList teams)
    {
        // Clearing first makes a load replace the list; with no saved count the list ends up
        // empty.
        teams.Clear();
        int count = PlayerPrefs.GetInt(key + "Count", 0);
        for (int i = 0; i < count; i++)
        {
            teams.Add(PlayerPrefs.GetString(key + i, string.Empty));
        }
    }
}
