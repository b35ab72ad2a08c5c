// Stand-in for the Unity engine's player loop (not the engine): the host registers a builder for
// each scene index and runs the frames; each frame calls Awake, Start and Update on the scripts of
// active objects, steps the coroutines and then applies a pending scene load.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
        internal static double time;
        internal static int? pendingLevel;

        class Routine
        {
            public Component owner;
            public IEnumerator body;
            public double until;
        }

        /// <summary>True once Application.Quit has been called.</summary>
        public static bool finished { get; internal set; }

        /// <summary>The objects on screen, in the order they were made.</summary>
        public static List<GameObject> Objects => objects.FindAll(o => o.activeInHierarchy);

        public static void Register(int index, Action build) => scenes[index] = build;

        /// <summary>Destroys every object not kept by DontDestroyOnLoad, then builds the scene.</summary>
        public static void Load(int index)
        {
            foreach (var obj in objects)
                obj.destroyed |= obj.parent == null && !obj.kept;
            objects.RemoveAll(o => o.IsDestroyed);
            Application.loadedLevel = index;
            scenes[index]();
        }

        public static void Press(KeyCode key) => Input.pressed.Add(key);

        public static void Release(KeyCode key) => Input.released.Add(key);

        public static void Frame(float seconds)
        {
            Time.deltaTime = seconds * Time.timeScale;
            time += Time.deltaTime;
            Input.NextFrame();
            var scripts = new List<Component>();
            foreach (var obj in Objects)
                scripts.AddRange(obj.components);
            foreach (var script in scripts)
                if (!script.awoken && Live(script))
                {
                    script.awoken = true;
                    // Awake waits for the next frame here, whereas Unity calls it as soon as an
                    // active object is loaded or made.
                    Call(script, "Awake");
                }
            foreach (var script in scripts)
                if (!script.started && Live(script))
                {
                    script.started = true;
                    Call(script, "Start");
                }
            foreach (var script in scripts)
                if (Live(script))
                    Call(script, "Update");
            foreach (var routine in routines.ToArray())
                if (routine.owner.IsDestroyed)
                    routines.Remove(routine);
                else if (time >= routine.until - 1e-6 && !Step(routine))
                    routines.Remove(routine);
            if (pendingLevel is int level)
            {
                pendingLevel = null;
                Load(level);
            }
        }

        /// <summary>Forgets every object, routine, key, saved value and setting.</summary>
        public static void Reset()
        {
            foreach (var obj in objects)
                obj.destroyed = true;
            objects.Clear();
            routines.Clear();
            scenes.Clear();
            time = 0;
            pendingLevel = null;
            finished = false;
            Time.timeScale = 1;
            Input.Clear();
            PlayerPrefs.ints.Clear();
        }

        internal static void StartRoutine(Component owner, IEnumerator body)
        {
            var routine = new Routine { owner = owner, body = body };
            if (Step(routine))
                routines.Add(routine);
        }

        static bool Step(Routine routine)
        {
            if (!routine.body.MoveNext())
                return false;
            routine.until = time + (routine.body.Current is WaitForSeconds wait ? wait.seconds : 0);
            return true;
        }

        static bool Live(Component script) => !script.IsDestroyed && script.gameObject.activeInHierarchy;

        static void Call(Component script, string name)
        {
            var method = script.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method != null && method.GetParameters().Length == 0)
                try
                {
                    // A Start that returns IEnumerator is only invoked here and its result is
                    // dropped, whereas Unity runs it as a coroutine.
                    method.Invoke(script, null);
                }
                catch (TargetInvocationException e)
                {
                    // An exception from a script stops the run here, whereas Unity logs it and
                    // goes on with the next script.
                    throw e.InnerException;
                }
        }
    }

    public static class Application
    {
        public static int loadedLevel { get; internal set; }

        /// <summary>Takes effect at the end of the current frame.</summary>
        public static void LoadLevel(int index) => Host.pendingLevel = index;

        public static void Quit() => Host.finished = true;
    }

    public static class Time
    {
        public static float timeScale = 1;

        public static float deltaTime { get; internal set; }

        /// <summary>
        /// No smoothing is done here, unlike Unity, which averages recent frame times.
        /// </summary>
        public static float smoothDeltaTime => deltaTime;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public enum KeyCode
    {
        /// <summary>
        /// Only these keys exist here, unlike Unity's much longer KeyCode list, which has other
        /// numeric values.
        /// </summary>
        Escape,
        JoystickButton0, JoystickButton1, JoystickButton2, JoystickButton3, JoystickButton4, JoystickButton5,
        JoystickButton6, JoystickButton7, JoystickButton8, JoystickButton9, JoystickButton10, JoystickButton11
    }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>(), released = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();

        /// <summary>True for the one frame after the key was pressed.</summary>
        public static bool GetKeyDown(KeyCode key) => down.Contains(key);

        public static bool GetKeyUp(KeyCode key) => up.Contains(key);

        internal static void NextFrame()
        {
            down.Clear();
            up.Clear();
            down.UnionWith(pressed);
            up.UnionWith(released);
            pressed.Clear();
            released.Clear();
        }

        internal static void Clear()
        {
            pressed.Clear();
            released.Clear();
            NextFrame();
        }
    }

    public static class Random
    {
        static readonly System.Random source = new System.Random();

        /// <summary>An integer from min up to, not including, max.</summary>
        public static int Range(int min, int max) => source.Next(min, max);

        /// <summary>A number from min to max, both included.</summary>
        public static float Range(float min, float max) =>
            min + (float)(source.Next(0, int.MaxValue) / (double)(int.MaxValue - 1)) * (max - min);
    }

    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        /// <summary>
        /// Values live in memory for one run here, unlike Unity, which saves them to disk between
        /// runs.
        /// </summary>
        public static int GetInt(string key) => ints.TryGetValue(key, out int value) ? value : 0;

        public static void SetInt(string key, int value) => ints[key] = value;
    }

    public static class Screen
    {
        /// <summary>
        /// Setting this does nothing here, whereas Unity uses it to keep the device screen awake.
        /// </summary>
        public static int sleepTimeout;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }
}
