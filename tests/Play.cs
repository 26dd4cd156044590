using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The example's host in this process: the kept object made once, as in the game, and each test a new player on
// the main menu who types the host's commands and reads what they printed.
static class Play
{
    static bool started;
    static readonly StringWriter screen = new StringWriter();

    public static void NewPlayer()
    {
        Console.SetOut(screen);
        Console.SetError(TextWriter.Null);
        if (!started) Host.Start();
        started = true;
        PlayerPrefs.DeleteAll();
        Engine.quit = false;
        SceneManager.LoadScene("MainMenuScene");
        Run("wait 0.1");
    }

    public static string Run(params string[] commands)
    {
        int from = screen.GetStringBuilder().Length;
        foreach (var command in commands) Host.Run(command);
        return screen.ToString().Substring(from);
    }

    public static string[] Lines(string printed, string start)
    {
        return printed.Split('\n').Select(l => l.TrimEnd()).Where(l => l.StartsWith(start)).ToArray();
    }

    public static string Scene { get { return SceneManager.GetActiveScene().name; } }
    public static bool Shows(string name) { return GameObject.Find(name) != null; }
    public static string Text(string name) { return GameObject.Find(name).GetComponent<Text>().text; }

    public static void ToLevelSelection() { Run("playPressed", "advertisement_TryLater", "OnButton Select"); }

    public static void ToGamePlay(int level = 1)
    {
        ToLevelSelection();
        Run("SelectLevel " + level);
    }

    public static string WinLevel() { return Run("playBtnContinueOnCliCk", "touch Finish", "wait 1"); }
}
