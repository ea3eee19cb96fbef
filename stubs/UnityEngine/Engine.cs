// Stand-in for the Unity player, not Unity's own code: the host's part that Unity plays (scenes registered
// by build index, frames of a given length, key presses) and the static services src/ calls
// (Time, Input, Application, PlayerPrefs, Debug, Screen, Random).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal record Call(MonoBehaviour target, string method, float due);

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<Call> invokes = new List<Call>();
        internal static readonly List<GameObject> doomed = new List<GameObject>();
        internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
        internal static int pendingLevel = -1;

        // Set by Application.Quit: the host ends the run.
        public static bool quit { get; internal set; }

        public static void RegisterScene(int buildIndex, Action build)
        {
            scenes[buildIndex] = build;
        }

        // The key counts as pressed down during the next frame.
        public static void PressKey(KeyCode key)
        {
            keys.Add(key);
        }

        // Destroys every object and forgets scenes, invokes and time: a new run.
        public static void Reset()
        {
            objects.ToList().ForEach(Remove);
            scenes.Clear();
            doomed.Clear();
            keys.Clear();
            pendingLevel = -1;
            quit = false;
            Time.time = 0;
            Time.timeScale = 1;
            AudioListener.pause = false;
        }

        public static void Frame(float seconds)
        {
            if (pendingLevel >= 0)
            {
                Load(pendingLevel);
            }
            Time.deltaTime = seconds * Time.timeScale;
            foreach (MonoBehaviour b in behaviours.ToList().Where(b => b.awoken && !b.started && Runs(b)))
            {
                b.started = true;
                Run(b, "Start", false);
            }
            foreach (MonoBehaviour b in behaviours.ToList().Where(b => b.started && Runs(b)))
            {
                Run(b, "Update", false);
            }
            Time.time += Time.deltaTime;
            Call due;
            while ((due = invokes.Where(c => c.due <= Time.time).OrderBy(c => c.due).FirstOrDefault()) != null)
            {
                invokes.Remove(due);
                Run(due.target, due.method, true);
            }
            keys.Clear();
            doomed.ForEach(Remove);
            doomed.Clear();
        }

        static bool Runs(MonoBehaviour b)
        {
            return !b.destroyed && b.gameObject.activeInHierarchy;
        }

        // Every object not kept by DontDestroyOnLoad goes, then the scene registered for the index is built.
        static void Load(int buildIndex)
        {
            pendingLevel = -1;
            objects.Where(o => !o.transform.root.gameObject.kept).ToList().ForEach(Remove);
            Application.loadedLevel = buildIndex;
            // An index with no registered scene throws KeyNotFoundException here, while Unity logs
            // an error and loads nothing.
            scenes[buildIndex]();
        }

        internal static void Wake(GameObject root)
        {
            foreach (GameObject o in root.Tree().Where(o => o.activeInHierarchy).ToList())
            {
                o.components.OfType<MonoBehaviour>().ToList().ForEach(Awake);
            }
        }

        internal static void Awake(MonoBehaviour b)
        {
            if (!b.awoken)
            {
                b.awoken = true;
                Run(b, "Awake", false);
            }
        }

        static void Remove(GameObject gone)
        {
            if (gone.destroyed)
            {
                return;
            }
            foreach (GameObject o in gone.Tree().ToList())
            {
                o.destroyed = true;
                o.components.ForEach(c => c.destroyed = true);
                objects.Remove(o);
            }
            gone.transform.parent?.children.Remove(gone.transform);
            behaviours.RemoveAll(b => b.destroyed);
            invokes.RemoveAll(c => c.target.destroyed);
        }

        // As Unity does, an exception in a script is logged and the frame goes on.
        static void Run(MonoBehaviour b, string method, bool invoked)
        {
            MethodInfo found = null;
            for (Type type = b.GetType(); found == null && type != null; type = type.BaseType)
            {
                found = type.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, Type.EmptyTypes);
            }
            if (found == null)
            {
                if (invoked)
                {
                    Debug.Log("Trying to Invoke method: " + b.GetType().Name + "." + method + " couldn't be called.");
                }
                return;
            }
            try
            {
                found.Invoke(b, null);
            }
            catch (TargetInvocationException e)
            {
                Debug.Log(e.InnerException);
            }
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static float timeScale = 1;
    }

    public enum KeyCode
    {
        Escape = 27
    }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key)
        {
            return Engine.keys.Contains(key);
        }
    }

    public static class Application
    {
        public static int loadedLevel { get; internal set; }

        // Carried out before the next frame.
        public static void LoadLevel(int index)
        {
            Engine.pendingLevel = index;
        }

        public static void OpenURL(string url)
        {
            // Only prints the address, where Unity hands it to the system to open.
            Console.WriteLine("open " + url);
        }

        public static void Quit()
        {
            Engine.quit = true;
        }
    }

    // Kept in a file in the working folder, so progress survives a restart.
    public static class PlayerPrefs
    {
        const string FileName = "PlayerPrefs.txt";
        static Dictionary<string, int> values;

        static Dictionary<string, int> Values
        {
            get
            {
                return values ??= File.Exists(FileName)
                    ? File.ReadAllLines(FileName).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
                    : new Dictionary<string, int>();
            }
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            return Values.TryGetValue(key, out int value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            Values[key] = value;
            // Each SetInt rewrites the whole file at once, while Unity keeps changes in memory
            // until PlayerPrefs.Save or the application quits.
            Save();
        }

        public static void DeleteAll()
        {
            Values.Clear();
            Save();
        }

        static void Save()
        {
            File.WriteAllLines(FileName, Values.Select(p => p.Key + "=" + p.Value));
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.Error.WriteLine(message);
        }
    }

    public static class Screen
    {
        public static int sleepTimeout;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class Random
    {
        static readonly System.Random source = new System.Random();

        public static int Range(int min, int max)
        {
            return source.Next(min, max);
        }
    }
}
