// The host program: it does Unity's part for the game. It builds the start scene as Unity would load
// it, runs frames on the engine stand-in and reads one command a line from standard input.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Program
{
    public static void Main()
    {
        PlayerPrefs.Reset(Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.json"));
        StartScene.Build();
        string line;
        while (!Application.isQuitting && (line = Console.ReadLine()) != null && Commands.Execute(line)) { }
        PlayerPrefs.Save(); // Unity writes PlayerPrefs to disk when the game quits
    }
}

/// <summary>The start scene: camera, UFE bridge with music and analytics, the UI object and the header.</summary>
public static class StartScene
{
    public static void Build()
    {
        GameObject mainCamera = new GameObject("Main Camera") { tag = "MainCamera" };
        mainCamera.transform.position = new Vector3(0, 5, -15);
        mainCamera.AddComponent<Camera>();
        mainCamera.AddComponent<CutSceneCamera>().enabled = false;

        GameObject ui = new GameObject("UI") { tag = "UI" };
        ui.AddComponent<AdManager>();
        ui.AddComponent<AdController>();
        GameObject header = Object.Instantiate(Resources.Load("SubMenus/Header")) as GameObject;

        GameObject bridge = new GameObject("UFE");
        bridge.AddComponent<AudioSource>();
        bridge.AddComponent<BackgroundMusicController>().BackgroundClip = Resources.Load<AudioClip>("Music/Background");
        bridge.AddComponent<GoogleAnalyticsV4>();
        bridge.AddComponent<UFEBridgeScript>().HeaderMenu = header;
        World.Run(0.1f);
    }
}

/// <summary>The Player's commands: click, wait, key, button, axis, show, quit.</summary>
public static class Commands
{
    /// <summary>Runs one command; false when it asks to stop.</summary>
    public static bool Execute(string line)
    {
        string[] words = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return true;
        string arg = words.Length > 1 ? words[1] : null;
        try
        {
            switch (words[0])
            {
                case "click": Click(arg, words.Length > 2 ? words[2] : null); break;
                case "wait": World.Run(float.Parse(arg, CultureInfo.InvariantCulture)); break;
                case "key": World.PressKey(Enum.Parse<KeyCode>(arg)); World.Frame(); break;
                case "button": World.PressButton(arg); World.Frame(); break;
                case "axis": World.SetAxis(arg, float.Parse(words[2], CultureInfo.InvariantCulture)); World.Frame(); break;
                case "show": Show(); break;
                case "quit": return false;
                default: Console.WriteLine("unknown command: " + words[0]); break;
            }
        }
        catch (Exception e)
        {
            Console.WriteLine("error: " + (e is TargetInvocationException ? e.InnerException : e).Message);
        }
        return true;
    }

    /// <summary>A click on a method of the active component of that type, then one frame.</summary>
    static void Click(string target, string arg)
    {
        int dot = target.LastIndexOf('.');
        Type type = typeof(UFEBridgeScript).Assembly.GetType(target.Substring(0, dot)) ?? typeof(World).Assembly.GetType(target.Substring(0, dot));
        object component = type == null ? null : Object.FindObjectsOfType<Component>().FirstOrDefault(c => type.IsInstanceOfType(c));
        if (component == null) { Console.WriteLine("no active " + target.Substring(0, dot)); return; }
        MethodInfo method = type.GetMethod(target.Substring(dot + 1), BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
        if (method == null) { Console.WriteLine("no method " + target); return; }
        GameObject button = null;
        object[] args = method.GetParameters().Select(p =>
            p.ParameterType == typeof(GameObject) ? button = new GameObject(arg)
            : Convert.ChangeType(arg, p.ParameterType, CultureInfo.InvariantCulture)).ToArray();
        method.Invoke(component, args);
        Object.Destroy(button);
        World.Frame();
    }

    /// <summary>Each active root object with its game components, then its active Texts, Sliders and Toggles.</summary>
    public static void Show()
    {
        foreach (GameObject root in World.Roots())
        {
            string scripts = string.Join(", ", root.GetComponents<Component>().Where(c => c.GetType().Namespace == null).Select(c => c.GetType().Name));
            Console.WriteLine(root.name + (root.tag != "Untagged" ? " [" + root.tag + "]" : "") + (scripts.Length > 0 ? ": " + scripts : ""));
            foreach (Component c in root.GetComponentsInChildren<Component>())
            {
                if (c is Text t) Console.WriteLine("  Text " + t.name + ": " + t.text);
                else if (c is Slider s) Console.WriteLine("  Slider " + s.name + ": " + s.value.ToString("0.###", CultureInfo.InvariantCulture));
                else if (c is Toggle g) Console.WriteLine("  Toggle " + g.name + ": " + (g.isOn ? "on" : "off"));
            }
        }
    }
}
