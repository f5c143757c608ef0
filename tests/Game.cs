using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Runs the start as a user would, on lines of input, with HOME at a new temp folder.</summary>
public abstract class Game
{
    /// <summary>
    /// Each test gets a fresh folder, so save files never carry over from another test.
    /// </summary>
    protected readonly string home = Directory.CreateTempSubdirectory().FullName;
    protected string Saves => Path.Combine(home, ".local/share/platformer");

    protected Game()
    {
        // HOME and the XDG variables are process-wide, which is why the assembly turns off
        // parallel tests.
        Environment.SetEnvironmentVariable("HOME", home);
        // With XDG_DATA_HOME unset, saves land under HOME, which gives the Saves path.
        Environment.SetEnvironmentVariable("XDG_DATA_HOME", null);
        Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", null);
    }

    protected static string Run(string scene, params string[] lines)
    {
        // The real writer is put back in finally, so a throwing run still leaves Console.Out
        // working for later tests.
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        try { Play.Run(scene, new StringReader(string.Join("\n", lines))); }
        finally { Console.SetOut(console); }
        return output.ToString();
    }

    protected static T Script<T>(string name) where T : class => Play.Find(name).GetComponent<T>();

    protected static object Field(object target, string name) =>
        target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(target);

    protected static string[] Spins => Enumerable.Repeat("click Puzzle SpinImage 30", 11).ToArray();
}
