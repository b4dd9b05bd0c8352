// Stand-in for the Unity engine (UnityEngine): the player loop that loads scenes and runs the
// scripts' frames, and the engine's static services (Application, Time, PlayerPrefs, Debug,
// Random, Mathf, GUI). PlayerPrefs live in memory for the run.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    // What the Unity player does with scenes and frames. The host registers the scenes in build
    // order, each with the builder that makes its objects.
    public static class Engine
    {
        public const float Step = 0.02f;
        public static (string name, Action build)[] scenes = { };
        public static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<GameObject> destroying = new List<GameObject>();
        internal static string loading;
        static readonly List<(MonoBehaviour owner, IEnumerator routine, int frame, float until)> coroutines = new();
        static readonly HashSet<(GameObject, GameObject)> touching = new();
        static int frame;

        // Destroys the scene before (its coroutines stop, its woken scripts get OnDestroy), builds
        // this one, wakes its scripts and starts them, so that no click reaches a script before its
        // Start, as in Unity.
        public static void LoadScene(string name)
        {
            foreach (var g in objects)
                Destroyed(g);
            objects.Clear();
            coroutines.Clear();
            touching.Clear();
            destroying.Clear();
            Application.loadedLevel = Array.FindIndex(scenes, scene => scene.name == name);
            Application.loadedLevelName = name;
            Application.isLoadingLevel = false;
            Console.WriteLine($"Loaded scene {Application.loadedLevel} \"{name}\"");
            scenes[Application.loadedLevel].build();
            foreach (var g in objects.ToList())
                Wake(g);
            StartScripts();
        }

        // Takes an object out of the scene, as a prefab lies outside it.
        public static GameObject Prefab(GameObject g)
        {
            objects.Remove(g);
            return g;
        }

        public static void Frame()
        {
            frame++;
            Time.deltaTime = Step * Time.timeScale;
            Time.time += Time.deltaTime;
            StartScripts();
            foreach (var s in Scripts().Where(s => s.started))
                Send(s, "Update");
            foreach (var c in coroutines.ToList())
            {
                if (c.owner.gameObject.destroyed || !c.owner.gameObject.activeInHierarchy)
                    coroutines.Remove(c);
                else if (c.frame < frame && Time.time >= c.until)
                {
                    coroutines.Remove(c);
                    Resume(c.owner, c.routine);
                }
            }
            GUI.drawn.Clear();
            foreach (var s in Scripts().Where(s => s.started))
                Send(s, "OnGUI");
            GUI.pressed = null;
            Collide();
            foreach (var g in destroying)
                Destroyed(g);
            destroying.Clear();
            objects.RemoveAll(g => g.destroyed = Gone(g));
            if (loading != null)
            {
                var name = loading;
                loading = null;
                LoadScene(name);
            }
        }

        static void StartScripts()
        {
            foreach (var s in Scripts().Where(s => !s.started))
            {
                Wake(s.gameObject);
                s.started = true;
                Send(s, "Start");
            }
        }

        static void Destroyed(GameObject g)
        {
            g.destroyed = true;
            foreach (var s in g.GetComponents<MonoBehaviour>().Where(s => s.awoken))
                Send(s, "OnDestroy");
        }

        static bool Gone(GameObject g) => g.destroyed || g.transform.parent != null && Gone(g.transform.parent.gameObject);

        static List<MonoBehaviour> Scripts() =>
            objects.Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<MonoBehaviour>()).Where(s => s.enabled).ToList();

        internal static void Wake(GameObject g)
        {
            foreach (var s in g.GetComponents<MonoBehaviour>().Where(s => !s.awoken && g.activeInHierarchy))
            {
                s.awoken = true;
                Send(s, "Awake");
            }
        }

        // Runs the routine to its next yield: null resumes next frame, WaitForSeconds once that
        // much scaled time has passed.
        internal static void Resume(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine.MoveNext())
                coroutines.Add((owner, routine, frame, routine.Current is WaitForSeconds wait ? Time.time + wait.seconds : 0));
        }

        // Unity finds these messages by name, private or public.
        static MethodInfo Handler(MonoBehaviour s, string message) =>
            s.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);

        static void Send(MonoBehaviour s, string message, params object[] args) =>
            Handler(s, message)?.Invoke(s, BindingFlags.DoNotWrapExceptions, null, args, null);

        // No physics: an object with an OnCollisionEnter touches any other whose position comes
        // within one unit, and both are sent OnCollisionEnter once per touch.
        static void Collide()
        {
            var live = objects.Where(g => g.activeInHierarchy).ToList();
            foreach (var a in live.Where(g => g.GetComponents<MonoBehaviour>().Any(s => Handler(s, "OnCollisionEnter") != null)))
                foreach (var b in live.Where(b => b != a))
                {
                    if (Vector3.Distance(a.transform.position, b.transform.position) >= 1)
                    {
                        touching.Remove((a, b));
                        touching.Remove((b, a));
                    }
                    else if (touching.Add((a, b)) && touching.Add((b, a)))
                    {
                        Collide(a, b);
                        Collide(b, a);
                    }
                }
        }

        static void Collide(GameObject g, GameObject other)
        {
            foreach (var s in g.GetComponents<MonoBehaviour>())
                Send(s, "OnCollisionEnter", new Collision { gameObject = other });
        }
    }

    public static class Application
    {
        public static int loadedLevel { get; internal set; }
        public static string loadedLevelName { get; internal set; }
        public static bool isLoadingLevel { get; internal set; }

        // Takes effect at the end of the frame.
        public static void LoadLevel(string name)
        {
            Engine.loading = name;
            isLoadingLevel = true;
        }

        public static void OpenURL(string url) => Console.WriteLine("OpenURL " + url);
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static float timeScale = 1;
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue = 0) => ints.TryGetValue(key, out var value) ? value : defaultValue;
        public static void SetInt(string key, int value) => ints[key] = value;
        public static void DeleteAll() => ints.Clear();
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogError(object message) => Console.WriteLine("Error: " + message);
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        // The upper bound is left out, as in Unity's int overload.
        public static int Range(int min, int max) => random.Next(min, max);
    }

    public static class Mathf
    {
        public static int Min(int a, int b) => Math.Min(a, b);
    }

    public static class GUI
    {
        // The label that the host pressed, and the buttons drawn in the last OnGUI.
        public static string pressed;
        public static readonly List<(Rect position, string text)> drawn = new();

        public static bool Button(Rect position, string text)
        {
            drawn.Add((position, text));
            return text == pressed;
        }
    }
}
