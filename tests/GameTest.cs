// Test helpers: each test starts a fresh launch, loads its scene through the example host's
// scene code and drives it with the host's commands.
using System;
using System.IO;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest
{
    readonly StringWriter output = new StringWriter();

    protected GameTest()
    {
        Engine.Out = output;
        Engine.Scenes = Scenes.All;
        Engine.QuitRequested = false;
        Time.timeScale = 1;
        Advertisement.result = ShowResult.Finished;
        mainUI.is_music = mainUI.isNotShowAdd = false;
        PlayerPrefs.Open(null);
    }

    /// <summary>Runs host commands separated by ';' and returns what they printed.</summary>
    protected string Run(string commands) => Printed(() =>
    {
        foreach (var c in commands.Split(';')) Host.Execute(c.Trim());
    });

    /// <summary>What an action printed.</summary>
    string Printed(Action action)
    {
        int start = output.GetStringBuilder().Length;
        action();
        return output.ToString().Substring(start);
    }

    /// <summary>Saved PlayerPrefs, as "Key=1 Other=2".</summary>
    protected static void Prefs(string saved)
    {
        foreach (var p in saved.Split(' ', StringSplitOptions.RemoveEmptyEntries))
            PlayerPrefs.SetInt(p.Split('=')[0], int.Parse(p.Split('=')[1]));
    }

    protected static int Pref(string key) => PlayerPrefs.GetInt(key);

    /// <summary>Loads a scene and runs its first frame.</summary>
    protected string Load(int scene, string saved = "")
    {
        Prefs(saved);
        return Printed(() =>
        {
            Engine.Load(scene);
            Engine.Frame();
        });
    }

    /// <summary>Loads the play scene on a level with sound on, and presses OK on the instruction.</summary>
    protected void Play(int level)
    {
        Load(2, "Sound=1 SelectLevel=" + level);
        Run("click InstructionPanel okbtn");
    }

    protected static GameObject O(string name) => Host.Find(name);
    protected static bool Active(string name) => O(name).activeSelf;
    protected static string Show(string name) => Host.Show(O(name));
    protected static T Get<T>(string name) => O(name).GetComponent<T>();
    protected static bool Canvas(string name) => Get<Canvas>(name).enabled;
}
