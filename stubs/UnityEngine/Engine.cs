// Stand-in for the Unity engine's player loop. Unity has no public form of these, so the host
// program calls them: register scene builders, run frames, press a key, set an input axis, read
// the saved PlayerPrefs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        internal class Routine
        {
            internal MonoBehaviour owner;
            internal IEnumerator body;
            internal float due;
            internal int frame;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<(MonoBehaviour owner, string method, float due)> invokes = new List<(MonoBehaviour, string, float)>();
        internal static readonly List<Routine> routines = new List<Routine>();
        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        internal static HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        internal static bool loading;
        internal static string nextScene;
        internal static AsyncOperation nextAsync;
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static HashSet<KeyCode> keysPressed = new HashSet<KeyCode>();
        static int frame;

        /// <summary>
        /// The objects of the loaded scene, inactive ones too.
        /// </summary>
        public static IReadOnlyList<GameObject> Objects => objects;

        public static IDictionary<string, object> Prefs => PlayerPrefs.values;

        /// <summary>
        /// Registers the code that creates a scene's objects, as the build settings list scenes.
        /// </summary>
        public static void AddScene(string name, Action build)
        {
            scenes[name] = build;
        }

        internal static bool HasScene(string name) => scenes.ContainsKey(name);

        /// <summary>
        /// The key is down in the next frame.
        /// </summary>
        public static void Press(KeyCode key)
        {
            keysPressed.Add(key);
        }

        public static void SetAxis(string name, float value)
        {
            axes[name] = value;
        }

        /// <summary>
        /// Runs frames of 1/30 s of real time for that many seconds; game time follows Time.timeScale.
        /// </summary>
        public static void Run(float seconds)
        {
            for (int i = 0; i < Math.Round(seconds * 30); i++)
            {
                Frame(1f / 30);
            }
        }

        static void Frame(float realDelta)
        {
            if (nextAsync != null && nextAsync.allowSceneActivation)
            {
                SceneManager.LoadScene(nextAsync.sceneName);
                nextAsync = null;
            }
            if (nextScene != null)
            {
                Load();
            }
            frame++;
            Time.deltaTime = realDelta * Time.timeScale;
            Time.time += Time.deltaTime;
            keysDown = keysPressed;
            keysPressed = new HashSet<KeyCode>();

            List<MonoBehaviour> behaviours = objects.ToList().SelectMany(o => o.GetComponents<MonoBehaviour>()).ToList();
            foreach (MonoBehaviour behaviour in behaviours.Where(b => b.on && !b.started))
            {
                behaviour.started = true;
                behaviour.Call("Start");
            }
            foreach (MonoBehaviour behaviour in behaviours.Where(b => b.on && b.started))
            {
                behaviour.Call("Update");
            }
            var dueInvokes = invokes.Where(i => i.due <= Time.time).ToList();
            invokes.RemoveAll(i => i.due <= Time.time);
            foreach (var invoke in dueInvokes)
            {
                invoke.owner.Call(invoke.method);
            }
            foreach (Routine routine in routines.Where(r => r.due <= Time.time && r.frame < frame).ToList())
            {
                if (routines.Contains(routine))
                {
                    Step(routine);
                }
            }
        }

        /// <summary>
        /// Replaces the scene: what belonged to the old one never runs again.
        /// </summary>
        static void Load()
        {
            string name = nextScene;
            nextScene = null;
            objects.Clear();
            invokes.Clear();
            routines.Clear();
            loading = true;
            scenes[name]();
            loading = false;
            Debug.Log("Scene " + name + " loaded");
            foreach (GameObject root in objects.Where(o => o.transform.parent == null).ToList())
            {
                root.Refresh();
            }
        }

        /// <summary>
        /// Runs a coroutine to its next yield and schedules it again: after WaitForSeconds in game
        /// time, after null in the next frame.
        /// </summary>
        internal static void Step(Routine routine)
        {
            routines.Remove(routine);
            try
            {
                if (!routine.body.MoveNext())
                {
                    return;
                }
            }
            catch (Exception e)
            {
                Debug.Log(e.GetType().Name + ": " + e.Message);
                return;
            }
            WaitForSeconds wait = routine.body.Current as WaitForSeconds;
            routine.due = Time.time + (wait == null ? 0 : wait.seconds);
            routine.frame = frame;
            routines.Add(routine);
        }
    }
}
