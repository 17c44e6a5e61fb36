using System;
using System.IO;
using UnityEngine;

/// <summary>
/// Each test gets an empty engine, its own data folder, English, and the example's two scenes;
/// what the game logs is kept in log.
/// </summary>
public abstract class Play : IDisposable
{
    protected readonly StringWriter log = new StringWriter();
    readonly TextWriter stderr = Console.Error;

    static Play() { Scenes.Register(); }

    protected Play()
    {
        Engine.Reset();
        Environment.SetEnvironmentVariable("LANG", "en_US.UTF-8");
        Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
        Localization.languageCode = "en";
        CPanel.uiAnimation = 0;
        GPrefs.Load();
        Console.SetError(log);
    }

    public void Dispose() { Console.SetError(stderr); }

    /// <summary>Starts the game as a player does and returns the first screen.</summary>
    protected static string Start()
    {
        Engine.LoadScene("Preloader");
        Engine.Run(2f);
        return Program.Show();
    }

    /// <summary>A typed command of the example, and the screen after it.</summary>
    protected static string Do(string command) { return Program.Command(command.Split(' ')); }
}
