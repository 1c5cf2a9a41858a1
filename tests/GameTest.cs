using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game as the example does, with PlayerPrefs in a file of the test's own, and drives
/// it with the example's commands. The engine's state is static, so tests run one at a time.
/// </summary>
public abstract class GameTest : IDisposable
{
    static GameTest()
    {
        Scenes.Register();
    }

    readonly TextWriter console = Console.Out;
    readonly StringWriter output = new StringWriter();

    protected GameTest()
    {
        PlayerPrefs.FilePath = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".txt");
        Console.SetOut(output);
        StartGame();
    }

    public void Dispose()
    {
        Console.SetOut(console);
        File.Delete(PlayerPrefs.FilePath);
    }

    /// <summary>Starts the program again: saved preferences stay.</summary>
    protected void StartGame()
    {
        Engine.Quit = false;
        Run("load SmallTown");
    }

    /// <summary>Runs commands; none may fail to run or throw in a script.</summary>
    protected void Run(params string[] commands)
    {
        foreach (string command in commands)
        {
            Commands.Run(command);
            Assert.DoesNotContain("cannot run", Output);
            Assert.DoesNotContain("Exception:", Output);
        }
    }

    protected void PlayLevel(int level)
    {
        Run("tap guiScript.LevelMode", "tap LevelManager.SetLevel " + level);
    }

    protected void PickUpAndDeliver(int level)
    {
        Run("stay PickPoint" + level + " TurnCollider 3.5", "enter EndPoint" + level + " TurnCollider");
    }

    protected string Output
    {
        get { return output.ToString(); }
    }

    protected static guiScript Gui
    {
        get { return guiScript.GameMangInstance; }
    }

    protected static LevelManager Levels
    {
        get { return LevelManager.Instance; }
    }

    protected static GameObject Named(string name)
    {
        return Engine.Objects.First(o => o.name == name);
    }

    protected static bool Shown(string name)
    {
        return Named(name).activeInHierarchy;
    }

    protected static Transform Car
    {
        get { return Named("PlayerCar").transform; }
    }

    protected static void AssertAt(GameObject point, Transform car)
    {
        Assert.Equal(point.transform.position.ToString(), car.position.ToString());
        Assert.Equal(point.transform.forward.ToString(), car.forward.ToString());
    }
}
