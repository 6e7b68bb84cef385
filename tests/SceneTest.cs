using System;
using System.Globalization;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Builds the scene with the example's own scene code, with PlayerPrefs in a fresh file, and drives
/// it with the commands a player types.
/// </summary>
public abstract class SceneTest : IDisposable
{
    static readonly TextWriter console = Console.Out;
    readonly StringWriter output = new StringWriter();
    readonly string prefs = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".json");
    readonly CultureInfo culture = CultureInfo.CurrentCulture;
    protected GameScene scene;

    protected SceneTest()
    {
        Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", prefs);
        Console.SetOut(output);
        LocalToastScript.notiInfo.Clear();
        PlayerManagment.BtnCondition = PopUpButtonSript.BtnCondition.None;
        Simulation.Reset();
    }

    protected void Start()
    {
        scene = new GameScene();
    }

    /// <summary>Runs the commands and returns what they printed, the screen after each included.</summary>
    protected string Run(params string[] commands)
    {
        int from = output.GetStringBuilder().Length;
        foreach (string command in commands)
        {
            scene.Command(command);
            output.Write(scene.Screen());
        }
        return output.ToString().Substring(from);
    }

    protected string Screen => scene.Screen();

    /// <summary>Quits as the program does and starts it again.</summary>
    protected void Restart()
    {
        PlayerPrefs.Save();
        Simulation.Reset();
        Start();
    }

    protected static string Tap => "PlayingScirpt.BallTap";

    public void Dispose()
    {
        Simulation.Reset();
        Console.SetOut(console);
        File.Delete(prefs);
        Environment.SetEnvironmentVariable("GAME_VERSION", null);
        CultureInfo.CurrentCulture = culture;
    }
}
