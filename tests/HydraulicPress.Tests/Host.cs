using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Runs the built host as a user does: a fresh process, a command script on standard input, a save file in a temp folder.</summary>
public sealed class Host
{
    /// <summary>
    /// Each Host gets its own file, so tests never share a save; several Run calls on one Host
    /// share it, which is how the tests check what persists.
    /// </summary>
    public readonly string Prefs = Path.Combine(Path.GetTempPath(), "hp-" + Guid.NewGuid().ToString("N") + ".json");

    public Host(string save = null)
    {
        // With no save no file is written, which the tests use for a new player.
        if (save != null) File.WriteAllText(Prefs, save);
    }

    /// <summary>The lines printed; a "PATH = value" line can be read with Value.</summary>
    public List<string> Run(string script, int seed = 1, string options = "")
    {
        var start = new ProcessStartInfo("dotnet", $"\"{Path.Combine(AppContext.BaseDirectory, "Play.dll")}\" --prefs \"{Prefs}\" --seed {seed} {options}")
        {
            RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true, UseShellExecute = false,
        };
        using var p = Process.Start(start);
        // Standard error is drained in the background while standard output is read to the end;
        // reading them one after the other could block if the process fills the other pipe.
        var errors = p.StandardError.ReadToEndAsync();
        // Removes eight spaces of indentation after each newline in the script.
        p.StandardInput.Write(script.Replace("\n        ", "\n"));
        // Closing standard input marks the end of the script for the process.
        p.StandardInput.Close();
        // Empty lines are dropped, so nth in Value counts only printed lines.
        var lines = p.StandardOutput.ReadToEnd().Split('\n', StringSplitOptions.RemoveEmptyEntries).ToList();
        p.WaitForExit();
        Last = lines;
        Errors = errors.Result;
        return lines;
    }

    public List<string> Last { get; private set; }
    public string Errors { get; private set; }

    /// <summary>The values printed for a path, in order.</summary>
    public List<string> Values(string path) => Last.Where(l => l.StartsWith(path + " = ")).Select(l => l.Substring(path.Length + 3)).ToList();
    /// <summary>
    /// nth counts earlier prints of the same path; an index past them throws.
    /// </summary>
    public string Value(string path, int nth = 0) => Values(path)[nth];

    /// <summary>A returning player's save: tutorial done, 300 money, 7 diamonds, 250 subscribers, day 4, and what is added.</summary>
    public static string Returning(params (string, object)[] more) =>
        Save(new (string, object)[] { ("TutorialCompleted", 1), ("ElectricityUsed", 300), ("Test", 7), ("TouchesList", 250), ("Day", 4) }.Concat(more).ToArray());

    /// <summary>
    /// Each value is stored as [type, text]; anything neither int nor float is saved as a string.
    /// Numbers are formatted with the current culture.
    /// </summary>
    public static string Save(params (string key, object value)[] entries) =>
        "{" + string.Join(",", entries.Select(e => $"\"{e.key}\":[\"{(e.value is int ? "int" : e.value is float ? "float" : "string")}\",\"{e.value}\"]")) + "}";
}
