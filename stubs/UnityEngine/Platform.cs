// Stand-in for Unity's PlayerPrefs, Application and Input. It is not Unity's code. PlayerPrefs keep
// their values in memory; Save writes them to the file that PlayerPrefs.Reset(path) names (the host
// passes one and saves when it stops; tests pass null and keep them in memory only).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };
        static Dictionary<string, object> values;
        static string file;

        /// <summary>Starts over with the values saved in that file (null: in memory only).</summary>
        public static void Reset(string path)
        {
            file = path;
            values = new Dictionary<string, object>();
            if (path == null || !File.Exists(path)) return;
            Saved saved = JsonSerializer.Deserialize<Saved>(File.ReadAllText(path), options);
            foreach (var kv in saved.ints) values[kv.Key] = kv.Value;
            foreach (var kv in saved.floats) values[kv.Key] = kv.Value;
            foreach (var kv in saved.strings) values[kv.Key] = kv.Value;
        }

        class Saved
        {
            public Dictionary<string, int> ints = new Dictionary<string, int>();
            public Dictionary<string, float> floats = new Dictionary<string, float>();
            public Dictionary<string, string> strings = new Dictionary<string, string>();
        }

        static T Get<T>(string key, T defaultValue)
        {
            if (values == null) Reset(null);
            object v;
            return values.TryGetValue(key, out v) && v is T t ? t : defaultValue;
        }

        static void Set(string key, object value) { if (values == null) Reset(null); values[key] = value; }

        public static int GetInt(string key, int defaultValue = 0) { return Get(key, defaultValue); }
        public static float GetFloat(string key, float defaultValue = 0) { return Get(key, defaultValue); }
        public static string GetString(string key, string defaultValue = "") { return Get(key, defaultValue); }
        public static void SetInt(string key, int value) { Set(key, value); }
        public static void SetFloat(string key, float value) { Set(key, value); }
        public static void SetString(string key, string value) { Set(key, value); }
        public static void DeleteAll() { values = new Dictionary<string, object>(); Save(); }

        public static void Save()
        {
            if (file == null || values == null) return;
            Saved saved = new Saved();
            foreach (var kv in values)
            {
                if (kv.Value is int i) saved.ints[kv.Key] = i;
                else if (kv.Value is float f) saved.floats[kv.Key] = f;
                else saved.strings[kv.Key] = (string)kv.Value;
            }
            File.WriteAllText(file, JsonSerializer.Serialize(saved, options));
        }
    }

    public enum SystemLanguage
    {
        Afrikaans, Arabic, Basque, Belarusian, Bulgarian, Catalan, Chinese, Czech, Danish, Dutch, English,
        Estonian, Faroese, Finnish, French, German, Greek, Hebrew, Hungarian, Icelandic, Indonesian,
        Italian, Japanese, Korean, Latvian, Lithuanian, Norwegian, Polish, Portuguese, Romanian, Russian,
        SerboCroatian, Slovak, Slovenian, Spanish, Swedish, Thai, Turkish, Ukrainian, Vietnamese, Unknown
    }

    public static class Application
    {
        internal static bool quitRequested;

        /// <summary>The machine's language; the host may set another.</summary>
        public static SystemLanguage systemLanguage = Enum.TryParse(CultureInfo.CurrentUICulture.Parent.EnglishName, out SystemLanguage l) ? l : SystemLanguage.English;

        /// <summary>True once the game asked to quit; the host stops then.</summary>
        public static bool isQuitting { get { return quitRequested; } }

        public static void OpenURL(string url) { Console.WriteLine("Open URL: " + url); }

        public static void Quit() { Console.WriteLine("Application.Quit"); quitRequested = true; }
    }

    public enum KeyCode { None, Escape, Space }

    public static class Input
    {
        /// <summary>True in the frame for which the host pressed the key.</summary>
        public static bool GetKeyDown(KeyCode key) { return World.keys.Contains(key); }
    }
}
