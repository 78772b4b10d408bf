using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts a fresh session on Android and drives the example program's scenes and
/// commands, as a user of the example does.
/// </summary>
public abstract class Play
{
    static Play()
    {
        Scenes.Register();
    }

    protected Play()
    {
        Engine.Prefs.Clear();
        Application.platform = RuntimePlatform.Android;
        Time.timeScale = 1;
        StaticClass.levelIndex = 1;
        StaticClass.volume = StaticClass.music = 1;
        StaticClass.timeleftmins = StaticClass.timeleftsec = 0;
        NewBehaviourScript.crnt = 0;
    }

    /// <summary>
    /// Runs the commands and returns what they printed.
    /// </summary>
    protected static string Run(params string[] commands)
    {
        TextWriter console = Console.Out;
        StringWriter printed = new StringWriter();
        Console.SetOut(printed);
        try
        {
            foreach (string command in commands)
            {
                Program.Execute(command);
            }
        }
        finally
        {
            Console.SetOut(console);
        }
        return printed.ToString();
    }

    protected static string Load(string scene)
    {
        SceneManager.LoadScene(scene);
        return Run("wait 0.1");
    }

    protected static bool Exists(string name) => Engine.Objects.Any(o => o.name == name);

    protected static GameObject Find(string name) => Engine.Objects.Where(o => o.name == name).OrderBy(o => !o.activeInHierarchy).First();

    protected static bool Active(string name) => Find(name).activeInHierarchy;

    protected static T Get<T>(string name) => Find(name).GetComponent<T>();
}
