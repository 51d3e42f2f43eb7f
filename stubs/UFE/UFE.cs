// Stand-in for the Universal Fighting Engine (UFE) asset. It is not UFE's code: it holds the config
// read from the game's data (src/Resources/UFE/Config.json), starts a fight by building "Game" with
// "Player1" and "Player2" and a new battle GUI, and switches sound and music flags. The fight itself
// (hits, stun, life, gauge, the end of a match) is not rebuilt: a host or test sets those numbers.
using System;
using System.IO;
using System.Text.Json;
using System.Text.Json.Serialization;
using UnityEngine;

public enum GameMode { VersusMode, MapMode, KnockoutMode, StoryMode }

public enum AIDifficultyLevel { VeryEasy, Easy, Normal, Hard, VeryHard }

public enum SubStates { Resting, MovingForward, MovingBack, Blocking, Stunned }

public class CharacterInfoEditor
{
    public class CharacterInfo
    {
        public string characterName;
        public int lifePoints;
        public float currentLifePoints;
        public int maxGaugePoints;
        public float currentGaugePoints;
    }
}

public class GlobalInfo
{
    public class AIOptions { public AIDifficultyLevel selectedDifficultyLevel; }
    public class GUIOptions { public float screenFadeDuration; public string battleGUI; }

    public CharacterInfoEditor.CharacterInfo[] characters;
    public CharacterInfoEditor.CharacterInfo player1Character, player2Character;
    public AIOptions aiOptions = new AIOptions();
    public GUIOptions gameGUI = new GUIOptions();
    public bool music = true, sound = true;
}

public class UFE
{
    static readonly bool[] cpu = new bool[3];

    public static GlobalInfo config;
    public static GameMode gameMode;
    public static bool timerPaused;

    static UFE()
    {
        Load();
        World.OnReset += Load;
    }

    static void Load()
    {
        var options = new JsonSerializerOptions { IncludeFields = true, Converters = { new JsonStringEnumConverter() } };
        config = JsonSerializer.Deserialize<GlobalInfo>(File.ReadAllText(Path.Combine(Resources.root, "UFE", "Config.json")), options);
        gameMode = GameMode.VersusMode;
        cpu[1] = cpu[2] = false;
        timerPaused = false;
    }

    public static void SetCPU(int player, bool cpuToggle) { cpu[player] = cpuToggle; }
    public static bool GetCPU(int player) { return cpu[player]; }

    public static void EnableCanvasScaler() { }
    public static void SetSoundFX(bool on) { config.sound = on; }
    public static void SetMusic(bool on) { config.music = on; }
    public static void PauseTimer() { timerPaused = true; }
    public static void PlayTimer() { timerPaused = false; }

    public static void StartOptionsScreen() { Screen("UFE Options Screen"); }
    public static void StartStoryModeOpeningScreen() { Screen("UFE Story Mode Opening Screen"); }

    static void Screen(string name)
    {
        new GameObject(name);
        Debug.Log("UFE: " + name);
    }

    /// <summary>Starts the fight of player1Character against player2Character, each at full life.</summary>
    public static void StartGame(float fadeTime)
    {
        GameObject game = new GameObject("Game");
        ControlsScript.share = Fighter(game, "Player1", config.player1Character, -5);
        Fighter(game, "Player2", config.player2Character, 5);
        if (DefaultBattleGUI.Share != null) UnityEngine.Object.DestroyImmediate(DefaultBattleGUI.Share.gameObject);
        UnityEngine.Object.Instantiate(Resources.Load(config.gameGUI.battleGUI));
        Debug.Log("UFE: fight starts, " + config.player1Character.characterName + " vs " + config.player2Character.characterName);
    }

    static ControlsScript Fighter(GameObject game, string name, CharacterInfoEditor.CharacterInfo info, float x)
    {
        info.currentLifePoints = info.lifePoints;
        GameObject go = new GameObject(name);
        go.transform.parent = game.transform;
        go.transform.localPosition = new Vector3(x, 0, 0);
        ControlsScript controls = go.AddComponent<ControlsScript>();
        controls.myInfo = info;
        return controls;
    }
}

/// <summary>A fighter in the fight.</summary>
public class ControlsScript : MonoBehaviour
{
    public static ControlsScript share;
    public CharacterInfoEditor.CharacterInfo myInfo;
    public SubStates currentSubState = SubStates.Resting;

    /// <summary>Restarts the fight with the fighters the config now names.</summary>
    public void ResetData(bool resetLife)
    {
        UFE.StartGame(UFE.config.gameGUI.screenFadeDuration);
    }
}
