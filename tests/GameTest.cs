using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts a new game, as the start does, with saved progress in a temporary folder, and
/// drives it with the start's commands. What the game printed is in Output.
/// </summary>
public abstract class GameTest : IDisposable
{
    private readonly TextWriter console = Console.Out;
    private readonly StringWriter output = new StringWriter();
    protected readonly string saveFolder = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));

    protected GameTest()
    {
        Restart();
        PlayerPrefs.folder = saveFolder;
        MobileButton.isReverse = false;
        GameController.isTimerPaused = false;
        Host.quitRequested = false;
        Program.Setup();
        Console.SetOut(output);
    }

    public void Dispose()
    {
        Console.SetOut(console);
        if (Directory.Exists(saveFolder))
        {
            Directory.Delete(saveFolder, true);
        }
    }

    /// <summary>
    /// A new GameManager and unloaded progress, as when the game starts again.
    /// </summary>
    protected static void Restart()
    {
        typeof(Singleton<GameManager>).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        GameSaveData.Instance = new GameSaveData();
    }

    protected string Output { get { return output.ToString(); } }

    protected static GameManager Manager { get { return Singleton<GameManager>.Instance; } }

    protected static void Run(params string[] commands)
    {
        foreach (string command in commands)
        {
            Commands.Run(command);
        }
    }

    protected static void Load(GameScenes scene)
    {
        SceneManager.LoadScene(scene.ToString());
        Host.Advance(Host.FrameTime);
    }

    protected static void Level(PlayerType vehicle, MODE mode = MODE.carrierMode)
    {
        Manager.currentPlayer = (int)vehicle;
        Manager.gameMode = mode;
        Load(GameScenes.GamePlay);
    }

    protected static GameObject Find(string name)
    {
        return Host.Find(name);
    }

    protected static T Get<T>(string name)
    {
        return Host.Find(name).GetComponent<T>();
    }

    protected static bool Active(string name)
    {
        return Host.Find(name).activeInHierarchy;
    }

    protected static Vector3 Angles(string name)
    {
        return Host.Find(name).transform.localEulerAngles;
    }
}
