using System;
using System.Diagnostics;
using System.IO;
using System.Linq;

/// <summary>Starts the host as a player does, types the commands and reads what comes back.</summary>
static class Player
{
    public const string Menu = "wait 3";

    /// <summary>What the host printed, cut at each `show` of the scene, and the player log.</summary>
    public static (string[] shows, string output, string log) Play(params string[] commands)
    {
        var start = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "host.dll"))
        {
            RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true
        };
        using var host = Process.Start(start);
        var log = host.StandardError.ReadToEndAsync();
        foreach (var command in commands) host.StandardInput.WriteLine(command);
        host.StandardInput.Close();
        string output = host.StandardOutput.ReadToEnd();
        host.WaitForExit();
        var shows = output.Split("scene ").Skip(1).Select(s => "scene " + s).ToArray();
        return (shows, output, log.Result);
    }

    public static string Last(params string[] commands) => Play(commands.Append("show").ToArray()).shows.Last();
}
