// Stand-in for the Unity engine's player loop, for the host program and the tests: the one world of
// objects, the fixed frame step, and input for the next frame. It is not Unity's code.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static partial class World
    {
        /// <summary>The length of one frame in seconds, before Time.timeScale.</summary>
        public const float FrameStep = 0.02f;

        internal static List<GameObject> roots = new List<GameObject>();
        internal static List<Object> pendingDestroy = new List<Object>();
        internal static List<Behaviour> behaviours = new List<Behaviour>();
        internal static List<KeyValuePair<double, Action>> scheduled = new List<KeyValuePair<double, Action>>();
        internal static double time;
        internal static int frame;

        internal static HashSet<KeyCode> keysNext = new HashSet<KeyCode>(), keys = new HashSet<KeyCode>();
        internal static HashSet<string> buttonsNext = new HashSet<string>(), buttons = new HashSet<string>();
        internal static Dictionary<string, float> axesNext = new Dictionary<string, float>(), axes = new Dictionary<string, float>();

        /// <summary>Raised when a fresh world starts, so other stand-ins drop their state.</summary>
        public static event Action OnReset;

        /// <summary>A fresh, empty world: no objects, time 0, PlayerPrefs empty and in memory.</summary>
        public static void Reset()
        {
            foreach (GameObject root in roots.ToArray()) DestroyNow(root);
            pendingDestroy.Clear(); behaviours.Clear(); scheduled.Clear();
            keysNext.Clear(); buttonsNext.Clear(); axesNext.Clear();
            time = 0; frame = 0; Time.timeScale = 1;
            PlayerPrefs.Reset(null);
            Application.quitRequested = false;
            OnReset?.Invoke();
        }

        public static void PressKey(KeyCode key) { keysNext.Add(key); }
        public static void PressButton(string name) { buttonsNext.Add(name); }
        public static void SetAxis(string name, float value) { axesNext[name] = value; }

        /// <summary>Runs frames for that many seconds of game time.</summary>
        public static void Run(float seconds)
        {
            int frames = Math.Max(1, (int)Math.Round(seconds / FrameStep));
            for (int i = 0; i < frames && !Application.quitRequested; i++) Frame();
        }

        /// <summary>One frame: Start, FixedUpdate, Update, invokes, coroutines, LateUpdate, destruction.</summary>
        public static void Frame()
        {
            frame++;
            time += Time.deltaTime;
            Swap(ref keys, ref keysNext); Swap(ref buttons, ref buttonsNext); Swap(ref axes, ref axesNext);

            foreach (Behaviour b in behaviours.ToArray())
                if (!b.started && b.isActiveAndEnabled) { b.started = true; b.Call("Start"); }
            Each("FixedUpdate");
            Each("Update");
            foreach (MonoBehaviour m in behaviours.OfType<MonoBehaviour>().ToArray()) RunInvokes(m);
            foreach (MonoBehaviour m in behaviours.OfType<MonoBehaviour>().ToArray()) RunCoroutines(m);
            foreach (var s in scheduled.Where(s => s.Key <= time + 1e-6).ToArray()) { scheduled.Remove(s); s.Value(); }
            Each("LateUpdate");

            while (pendingDestroy.Count > 0)
            {
                Object o = pendingDestroy[0];
                pendingDestroy.RemoveAt(0);
                DestroyNow(o);
            }
            keys.Clear(); buttons.Clear(); axes.Clear();
        }

        /// <summary>Runs the action after that many seconds of game time.</summary>
        internal static void Schedule(float seconds, Action action)
        {
            scheduled.Add(new KeyValuePair<double, Action>(time + seconds, action));
        }

        static void Swap<T>(ref T a, ref T b) { T t = a; a = b; b = t; }

        static void Each(string method)
        {
            foreach (Behaviour b in behaviours.ToArray())
                if (b.started && b.isActiveAndEnabled) b.Call(method);
        }

        static void RunInvokes(MonoBehaviour m)
        {
            foreach (MonoBehaviour.Invocation i in m.invokes.ToArray())
            {
                if (m.destroyed || i.at > time + 1e-6 || !m.invokes.Contains(i)) continue;
                if (i.repeat > 0) i.at += i.repeat; else m.invokes.Remove(i);
                Behaviour.FindMethod(m.GetType(), i.method).Invoke(m, null);
            }
        }

        static void RunCoroutines(MonoBehaviour m)
        {
            foreach (MonoBehaviour.Coroutine c in m.coroutines.ToArray())
            {
                if (m.destroyed || !m.gameObject.activeInHierarchy || c.resumeAt > time + 1e-6 || c.afterFrame >= frame || !m.coroutines.Contains(c)) continue;
                if (!m.Step(c)) m.coroutines.Remove(c);
            }
        }

        /// <summary>The active objects at the top of the hierarchy, oldest first.</summary>
        public static GameObject[] Roots() { return roots.Where(r => r.activeInHierarchy).ToArray(); }

        /// <summary>Every object that is active in the hierarchy, parents before children.</summary>
        internal static IEnumerable<GameObject> AllActive()
        {
            foreach (GameObject root in roots.ToArray())
                foreach (GameObject go in Walk(root))
                    if (go.activeInHierarchy) yield return go;
        }

        /// <summary>The object and all below it.</summary>
        internal static IEnumerable<GameObject> Walk(GameObject go)
        {
            yield return go;
            foreach (Transform child in go.transform.children.ToArray())
                foreach (GameObject g in Walk(child.gameObject)) yield return g;
        }

        internal static Component Attach(GameObject go, Type type)
        {
            Component c = (Component)Activator.CreateInstance(type);
            c.gameObject = go;
            c.name = go.name;
            go.components.Add(c);
            if (c is Behaviour b) behaviours.Add(b);
            return c;
        }

        /// <summary>Awake, then OnEnable, once the component's object is active.</summary>
        internal static void Wake(Component c)
        {
            if (!(c is Behaviour b) || b.destroyed) return;
            if (!b.awoken) { b.awoken = true; b.Call("Awake"); }
            if (b.enabled && b.gameObject.activeInHierarchy && !b.destroyed) b.Call("OnEnable");
        }

        /// <summary>Wakes or sends to sleep what is below the object when its activity in the hierarchy changed.</summary>
        internal static void ActiveChanged(GameObject go, bool wasActive)
        {
            if (!wasActive && go.activeInHierarchy) Activate(go);
            else if (wasActive && !go.activeInHierarchy) Deactivate(go);
        }

        internal static void Activate(GameObject go)
        {
            foreach (GameObject g in Walk(go).ToArray())
                if (g.activeInHierarchy) foreach (Component c in g.components.ToArray()) Wake(c);
        }

        internal static void Deactivate(GameObject go)
        {
            foreach (GameObject g in Walk(go).ToArray())
                foreach (Component c in g.components.ToArray())
                    if (c is MonoBehaviour m) { m.coroutines.Clear(); if (m.awoken && m.enabled) m.Call("OnDisable"); }
        }

        internal static void DestroyNow(Object o)
        {
            if (o.destroyed) return;
            if (o is GameObject go)
            {
                foreach (GameObject g in Walk(go).ToList())
                {
                    foreach (Component c in g.components) Remove(c);
                    g.destroyed = true;
                }
                if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
                roots.Remove(go);
            }
            else if (o is Component c)
            {
                Remove(c);
                c.gameObject.components.Remove(c);
            }
            else o.destroyed = true;
        }

        static void Remove(Component c)
        {
            c.destroyed = true;
            if (c is MonoBehaviour m) { m.coroutines.Clear(); m.invokes.Clear(); }
            if (c is Behaviour b) behaviours.Remove(b);
        }
    }
}
