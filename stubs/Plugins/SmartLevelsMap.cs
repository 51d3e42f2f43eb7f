// Stand-in for the Smart Levels Map plug-in's progress store. It is not the plug-in's code: the stars
// of a level are read from PlayerPrefs under a key holding the fighter pair, the episode and the level.
using UnityEngine;

namespace Assets.Plugins.SmartLevelsMap.Scripts
{
    public interface IMapProgressManager
    {
        int LoadLevelStarsCount(int level);
    }

    public class PlayerPrefsMapProgressManager : IMapProgressManager
    {
        public static int PlayerNumber, PlayerNumber2, Episode;

        public int LoadLevelStarsCount(int level)
        {
            return PlayerPrefs.GetInt(string.Format("Stars_{0}_{1}_{2}_{3}", PlayerNumber, PlayerNumber2, Episode, level), 0);
        }
    }
}
