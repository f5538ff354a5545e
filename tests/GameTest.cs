using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from an empty world, its own PLAYERPREFS_FILE and the menu scene.
/// </summary>
public abstract class GameTest : IDisposable
{
    protected readonly string prefsFile = Path.Combine(Path.GetTempPath(), "derby-" + Guid.NewGuid() + ".txt");
    protected readonly StringWriter output = new StringWriter();
    readonly TextWriter console = Console.Out;

    protected GameTest()
    {
        Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", prefsFile);
        Console.SetOut(output);
        Restart();
    }

    /// <summary>
    /// Quits and starts the application again on the same saved file.
    /// </summary>
    protected void Restart()
    {
        Engine.Quit();
        Engine.Reset();
        UnityEngine.Random.InitState(7);
        Host.Setup();
    }

    public void Dispose()
    {
        Assert.Empty(Engine.errors);
        Engine.Reset();
        Console.SetOut(console);
        File.Delete(prefsFile);
    }

    protected static string Do(params string[] lines)
    {
        return string.Join("\n", lines.Select(Host.Execute));
    }

    protected static PlayerData Data { get { return PlayerData.instance; } }

    protected static GameObject Object(string name)
    {
        return ((GameObject[])UnityEngine.Object.FindObjectsOfTypeAll(typeof(GameObject))).First(g => g.name == name && g.activeInHierarchy);
    }

    protected static T Get<T>(string name)
    {
        return Object(name).GetComponent<T>();
    }

    protected static string TextOf(string name)
    {
        return Get<Text>(name).text;
    }

    /// <summary>
    /// From the start panel through a race type and its first level to the race, tutorial closed.
    /// </summary>
    protected static void StartRace(string type = "Type0", string level = "LevelButton1")
    {
        Do("tap Play", int.Parse(type.Substring(4)) < 3 ? "tap Derby" : "tap Monsters", "tap " + type, "tap " + level, "tap Race", "wait 0.2");
        if (Data.tutorialShow == false) Do("tap CloseTutorial", "tap CloseTutorial");
    }
}
