// Test helper: starts the example host as a user would, with its own preferences file, and keeps
// what it prints.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public sealed class Game : IDisposable
{
    public readonly Host Host;
    private readonly StringWriter output = new StringWriter();
    private readonly TextWriter console = Console.Out;
    private readonly string prefs;
    private readonly bool ownPrefs;

    public Game(int flylandIndex = 0, string prefsFile = null)
    {
        if (prefsFile == null)
        {
            prefsFile = Path.GetTempFileName();
            File.Delete(prefsFile);
            ownPrefs = true;
        }
        prefs = prefsFile;
        PlayerPrefs.Path = prefs;
        UnityEngine.Random.seed = 7;
        // Statics outlive a scene, as in Unity; each test starts from a fresh program.
        sctGUI.sintVisionSetting = 0;
        sctGUI.sbooGUICannotLeave = false;
        sctGUI.sbooPerformanceHit = false;
        sctFly.sstrLevelName = "";
        sctBalloonFight.sintAircraftPassCount = 0;
        Console.SetOut(output);
        Host = new Host(flylandIndex);
    }

    /// <summary>Starts on the Splash and clicks "Go to the Flyland".</summary>
    public static Game Flyland(int index, string prefsFile = null)
    {
        Game game = new Game(index, prefsFile);
        game.Run("click 500 35", "mouse 512 384", "frames 1");
        Assert.Equal(index.ToString(), Application.loadedLevelName);
        return game;
    }

    public string Run(params string[] commands)
    {
        int start = output.GetStringBuilder().Length;
        foreach (string command in commands)
        {
            Host.Execute(command);
        }
        return output.ToString().Substring(start);
    }

    public static GameObject Find(string name) => GameObject.Find(name);

    public static int Count(string name) => Engine.Objects.Count(o => o.name == name);

    public static string Screen => string.Join("\n", GUI.LastPass);

    public static GUI.Entry Drawn(string kind, string text) =>
        GUI.LastPass.FirstOrDefault(e => e.kind == kind && e.text.StartsWith(text));

    public void Dispose()
    {
        Console.SetOut(console);
        if (ownPrefs)
        {
            File.Delete(prefs);
        }
    }
}
