// Stand-in for Unity's Resources folder and prefab instantiation. It is not Unity's code: a prefab is
// plain JSON data under the game's src/Resources (copied beside the build), naming the components an
// object carries, its tag, its children and the length of each array field; public fields that the
// inspector would fill get blank placeholder objects (an Image with a blank sprite of its own name).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
    public static class Resources
    {
        static readonly Dictionary<string, World.PrefabSpec> cache = new Dictionary<string, World.PrefabSpec>();
        internal static readonly Type[] artTypes = { typeof(Sprite), typeof(AudioClip), typeof(Material), typeof(Font), typeof(RuntimeAnimatorController) };

        /// <summary>The folder the data is read from: Resources beside the program.</summary>
        public static string root = Path.Combine(AppContext.BaseDirectory, "Resources");

        /// <summary>What the data names at that path, or null when it names nothing.</summary>
        public static Object Load(string path)
        {
            World.PrefabSpec spec;
            if (!cache.TryGetValue(path, out spec))
            {
                string file = Path.Combine(root, path + ".json");
                spec = File.Exists(file) ? JsonSerializer.Deserialize<World.PrefabSpec>(File.ReadAllText(file), World.PrefabSpec.Options) : null;
                cache[path] = spec;
            }
            if (spec == null) return null;
            if (spec.type != null) return Blank(World.FindType(spec.type), path);
            return new GameObject(path.Substring(path.LastIndexOf('/') + 1), false) { spec = spec };
        }

        /// <summary>Art (sprites, clips, ...) is a blank placeholder named after the path.</summary>
        public static T Load<T>(string path) where T : Object
        {
            if (artTypes.Contains(typeof(T))) return (T)Blank(typeof(T), path);
            return Load(path) as T;
        }

        /// <summary>A new blank asset of that type, with that name.</summary>
        internal static Object Blank(Type type, string name)
        {
            Object asset = (Object)Activator.CreateInstance(type);
            asset.name = name;
            return asset;
        }
    }

    internal static class Prefabs
    {
        static readonly Type[] uiTypes = { typeof(UI.Text), typeof(UI.Image), typeof(UI.Slider), typeof(UI.Toggle) };

        internal static GameObject Instantiate(GameObject prefab)
        {
            GameObject go = Build(prefab.spec, prefab.name + "(Clone)", null);
            if (go.activeInHierarchy) World.Activate(go);
            return go;
        }

        static GameObject Build(World.PrefabSpec spec, string name, Transform parent)
        {
            GameObject go = new GameObject(spec.name ?? name);
            go.tag = spec.tag ?? go.tag;
            if (parent != null) go.transform.parent = parent;
            go.SetActive(spec.active);
            foreach (string type in spec.components) World.Attach(go, World.FindType(type));
            foreach (World.PrefabSpec child in spec.children) Build(child, "GameObject", go.transform);
            foreach (Component c in go.components.ToArray())
                if (c is MonoBehaviour && c.GetType().Namespace == null) Fill(c, spec);
            return go;
        }

        static void Fill(Component c, World.PrefabSpec spec)
        {
            foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                if (spec.skip.Contains(f.Name) || f.GetValue(c) != null) continue;
                if (f.FieldType.IsArray)
                {
                    int n;
                    spec.arrays.TryGetValue(f.Name, out n);
                    Type e = f.FieldType.GetElementType();
                    Array a = Array.CreateInstance(e, n);
                    for (int i = 0; i < n; i++)
                        a.SetValue(Placeholder(e, f.Name + " " + (i + 1), c.transform) ?? (e.IsValueType || e == typeof(string) ? null : Activator.CreateInstance(e)), i);
                    f.SetValue(c, a);
                }
                else f.SetValue(c, Placeholder(f.FieldType, f.Name, c.transform));
            }
        }

        /// <summary>A blank object for an inspector field: UI elements sit under a blank panel of their own, an
        /// Image shows a blank sprite named after it.</summary>
        static object Placeholder(Type type, string name, Transform parent)
        {
            if (Resources.artTypes.Contains(type)) return Resources.Blank(type, name);
            if (type != typeof(GameObject) && type != typeof(AudioSource) && !uiTypes.Contains(type)) return null;
            if (uiTypes.Contains(type))
            {
                GameObject panel = new GameObject(name + " Panel");
                panel.transform.parent = parent;
                parent = panel.transform;
            }
            GameObject go = new GameObject(name);
            go.transform.parent = parent;
            if (type == typeof(GameObject)) return go;
            Component element = World.Attach(go, type);
            if (element is UI.Image image) image.sprite = (Sprite)Resources.Blank(typeof(Sprite), name);
            return element;
        }
    }

    public static partial class World
    {
        internal class PrefabSpec
        {
            internal static readonly JsonSerializerOptions Options = new JsonSerializerOptions { PropertyNameCaseInsensitive = true, IncludeFields = true };
            public string name, tag, type;
            public bool active = true;
            public List<string> components = new List<string>(), skip = new List<string>();
            public Dictionary<string, int> arrays = new Dictionary<string, int>();
            public List<PrefabSpec> children = new List<PrefabSpec>();
        }

        static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();

        /// <summary>A component or asset type by its name, from the game, the stand-ins or UnityEngine.</summary>
        internal static Type FindType(string name)
        {
            Type found;
            if (types.TryGetValue(name, out found)) return found;
            foreach (Assembly asm in AppDomain.CurrentDomain.GetAssemblies())
                foreach (string full in new[] { name, "UnityEngine." + name, "UnityEngine.UI." + name })
                    if ((found = asm.GetType(full)) != null) return types[name] = found;
            throw new TypeLoadException("no type " + name);
        }
    }
}
