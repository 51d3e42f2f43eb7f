using UnityEngine;

/// <summary>
/// Teams of the tournament and the saved sound setting ("soundEnabled", the key that
/// GameConstants.isSoundOn reads).
/// </summary>
public class ControllerScript
{
    public static string team1 = string.Empty;
    public static int team2;
    public static bool isTorunament = false;
    public static string winningTeam = string.Empty;

    private static string[] arrayOfTeams = new string[] {
        "Team 1", "Team 2", "Team 3", "Team 4", "Team 5", "Team 6", "Team 7", "Team 8", "Team 9"
    };

    public static string[] getArrayOfTeams()
    {
        return arrayOfTeams;
    }

    public static bool isSoundOn()
    {
        return GameConstants.isSoundOn();
    }

    /// <summary>
    /// Saves the setting, then stops or starts the background music to match.
    /// </summary>
    public static void toggleSoundOnOff(bool enable)
    {
        PlayerPrefs.SetInt("soundEnabled", enable ? 1 : 0);
        PlayerPrefs.Save();
        if (enable)
        {
            BackgroundMusicController.instance.play();
        }
        else
        {
            BackgroundMusicController.instance.stop();
        }
    }
}
