using System;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The start: it plays the Unity player's part for the game's scripts. It builds the three scenes
/// in code, loads the main menu and runs the typed commands of Commands, one a line, until the
/// input ends or the game quits.
/// </summary>
public static class Program
{
    public static void Setup()
    {
        Application.platform = RuntimePlatform.Android;
        Application.identifier = "com.example.constructionvehicles";
        Scenes.Register();
    }

    public static void Main()
    {
        Setup();
        SceneManager.LoadScene(GameScenes.MainMenu.ToString());
        Host.Advance(Host.FrameTime);
        Console.WriteLine("Commands: click, key, move, send, wait, show.");
        string line;
        while (!Host.QuitRequested && (line = Console.ReadLine()) != null)
        {
            Commands.Run(line);
        }
    }
}
