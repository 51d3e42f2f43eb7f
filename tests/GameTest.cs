using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a fresh world: the game's static state as at load, empty PlayerPrefs in
/// memory, and the start scene built as the Player builds it. What the game prints is kept.
/// </summary>
public abstract class GameTest : IDisposable
{
    readonly StringWriter printed = new StringWriter();
    readonly TextWriter console = Console.Out;

    static readonly Dictionary<FieldInfo, object> initial = new Dictionary<FieldInfo, object>();

    static GameTest()
    {
        foreach (Type type in typeof(GameConstants).Assembly.GetTypes())
        {
            if (type.Name.StartsWith("<") || type.ContainsGenericParameters) continue;
            RuntimeHelpers.RunClassConstructor(type.TypeHandle);
            foreach (FieldInfo f in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                if (!f.IsLiteral && !f.IsInitOnly) initial[f] = Copy(f.GetValue(null), f.FieldType);
        }
    }

    static object Copy(object value, Type type)
    {
        if (value is Array || value is ArrayList) return ((ICloneable)value).Clone();
        return value is IList ? Activator.CreateInstance(type, value) : value;
    }

    protected GameTest()
    {
        foreach (var kv in initial) kv.Key.SetValue(null, Copy(kv.Value, kv.Key.FieldType));
        World.Reset();
        Console.SetOut(printed);
        StartScene.Build();
    }

    public void Dispose() { Console.SetOut(console); }

    /// <summary>Runs Player commands, as a player types them.</summary>
    protected void Do(params string[] commands) { foreach (string c in commands) Commands.Execute(c); }

    protected static T Find<T>() where T : class { return UnityEngine.Object.FindObjectOfType<T>(); }

    protected static GameObject Tagged(string tag) { return GameObject.FindGameObjectWithTag(tag); }

    protected string Printed { get { return printed.ToString(); } }
}
