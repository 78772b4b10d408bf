// Stand-in for Unity's runtime services: Time, PlayerPrefs (kept in memory), Debug, Application,
// Input, coroutine waits, HideInInspector and the SceneManager.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1f;
        public static float deltaTime;
        public static float time;
    }

    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static int GetInt(string key) => values.TryGetValue(key, out object value) && value is int number ? number : 0;

        public static void SetInt(string key, int value)
        {
            values[key] = value;
        }

        public static string GetString(string key) => values.TryGetValue(key, out object value) && value is string text ? text : "";

        public static void SetString(string key, string value)
        {
            values[key] = value;
        }

        public static bool HasKey(string key) => values.ContainsKey(key);
    }

    public static class Debug
    {
        /// <summary>
        /// Writes the message to standard output, where Play.Run captures it, while Unity sends it
        /// to its own console and log.
        /// </summary>
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public enum RuntimePlatform
    {
        LinuxPlayer,
        Android
    }

    public static class Application
    {
        public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
        public static string identifier = "com.examplestudio.game";

        /// <summary>
        /// Only prints the URL, while Unity hands it to the system to open.
        /// </summary>
        public static void OpenURL(string url)
        {
            Console.WriteLine("OpenURL " + url);
        }

        /// <summary>
        /// Only prints a line, while Unity closes the running player.
        /// </summary>
        public static void Quit()
        {
            Console.WriteLine("Application.Quit");
        }
    }

    public enum KeyCode
    {
        Escape
    }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) => Engine.keysDown.Contains(key);

        public static float GetAxis(string axisName) => Engine.axes.TryGetValue(axisName, out float value) ? value : 0;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class AsyncOperation
    {
        internal string sceneName;
        public bool allowSceneActivation = true;
    }

    public class HideInInspector : Attribute
    {
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>
        /// The scene replaces the current one at the end of the frame.
        /// </summary>
        public static void LoadScene(string sceneName)
        {
            if (Engine.HasScene(sceneName))
            {
                Engine.nextScene = sceneName;
            }
            else
            {
                Debug.Log("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings");
            }
        }

        /// <summary>
        /// The scene replaces the current one once allowSceneActivation is true.
        /// </summary>
        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            Engine.nextAsync = new AsyncOperation { sceneName = sceneName };
            return Engine.nextAsync;
        }
    }
}
