// Stand-in for the Unity engine, not the engine: only the members that the scripts in src/ and their
// host call, in memory, with a player loop that the host drives frame by frame. No rendering, physics,
// input or scene files.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class GameObject
    {
        public string name;
        public GameObject parent;
        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy
        {
            get { return activeSelf && (parent == null || parent.activeInHierarchy); }
        }

        public GameObject(string name = "GameObject", GameObject parent = null)
        {
            this.name = name;
            this.parent = parent;
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public T AddComponent<T>() where T : MonoBehaviour
        {
            return (T)AddComponent(typeof(T));
        }

        public MonoBehaviour AddComponent(Type componentType)
        {
            MonoBehaviour script = (MonoBehaviour)Activator.CreateInstance(componentType);
            script.gameObject = this;
            PlayerLoop.scripts.Add(script);
            return script;
        }
    }

    public class MonoBehaviour
    {
        public GameObject gameObject;
        internal bool started;

        public void Invoke(string methodName, float time)
        {
            PlayerLoop.invokes.Add(Tuple.Create(PlayerLoop.time + time, this, methodName));
        }

        internal void Call(string methodName)
        {
            MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method != null)
            {
                method.Invoke(this, null);
            }
        }
    }

    /// <summary>
    /// The engine's frames: each one gives Start once and then Update to every script whose object is
    /// active in the hierarchy, in the order the scripts were added, then runs the Invokes that are due.
    /// </summary>
    public static class PlayerLoop
    {
        // A power of two, so that game time adds up exactly.
        public const double frameTime = 1.0 / 64;
        public static double time;
        internal static List<MonoBehaviour> scripts = new List<MonoBehaviour>();
        internal static List<Tuple<double, MonoBehaviour, string>> invokes = new List<Tuple<double, MonoBehaviour, string>>();

        public static void Frame()
        {
            time += frameTime;
            for (int i = 0; i < scripts.Count; i++)
            {
                if (!scripts[i].started && scripts[i].gameObject.activeInHierarchy)
                {
                    scripts[i].started = true;
                    scripts[i].Call("Start");
                }
            }
            for (int i = 0; i < scripts.Count; i++)
            {
                if (scripts[i].started && scripts[i].gameObject.activeInHierarchy)
                {
                    scripts[i].Call("Update");
                }
            }
            foreach (var due in invokes.Where(i => i.Item1 <= time).OrderBy(i => i.Item1).ToList())
            {
                invokes.Remove(due);
                due.Item2.Call(due.Item3);
            }
        }

        /// <summary>Runs the frames of the given seconds of game time.</summary>
        public static void Wait(double seconds)
        {
            for (double end = time + seconds; time < end; )
            {
                Frame();
            }
        }

        /// <summary>Forgets every script, pending Invoke and scene request, and sets the time back to 0.</summary>
        public static void Clear()
        {
            scripts.Clear();
            invokes.Clear();
            time = 0;
            SceneManagement.SceneManager.requested = null;
        }
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, int> values = new Dictionary<string, int>();

        public static int GetInt(string key)
        {
            return values.TryGetValue(key, out int value) ? value : 0;
        }

        public static void SetInt(string key, int value)
        {
            values[key] = value;
        }

        public static void DeleteAll()
        {
            values.Clear();
        }

        /// <summary>Reads key=value lines; a missing file holds nothing.</summary>
        public static void Load(string path)
        {
            DeleteAll();
            if (File.Exists(path))
            {
                foreach (string line in File.ReadAllLines(path).Where(l => l.Contains('=')))
                {
                    string[] pair = line.Split('=', 2);
                    SetInt(pair[0].Trim(), int.Parse(pair[1]));
                }
            }
        }

        public static void Save(string path)
        {
            File.WriteAllLines(path, values.Select(pair => pair.Key + "=" + pair.Value));
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text = "";
    }

    public class Button : MonoBehaviour
    {
        public bool interactable = true;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>The scene last asked for; the scenes themselves are not part of this code.</summary>
        public static string requested;

        public static void LoadScene(string sceneName)
        {
            requested = sceneName;
        }
    }
}
