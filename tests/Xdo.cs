using System;
using System.Diagnostics;
using System.Threading;
using Engine;

/// <summary>
/// Drives the real game loop with X input from xdotool, as a user would.
/// </summary>
public static class Xdo
{
    // A key held across several frames, since the game reads the keyboard once a frame.
    public static string Key(string key)
    {
        return $"keydown {key} sleep 0.1 keyup {key} sleep 0.1 ";
    }

    public static string Click()
    {
        return "mousedown 1 sleep 0.1 mouseup 1 sleep 0.1 ";
    }

    /// <summary>
    /// Runs the game and, once its window shows, the xdotool commands ({0} is the window).
    /// True when the game ended by itself; otherwise it is told to exit a few seconds later.
    /// </summary>
    public static bool RunWithInput(DEGame game, string commands)
    {
        var endedByItself = true;
        var input = new Thread(() =>
        {
            var window = Run($"search --sync --onlyvisible --pid {Environment.ProcessId}").Split('\n')[0];
            Run($"windowfocus --sync {window} " + string.Format(commands, window));
            Thread.Sleep(3000);
            endedByItself = false;
            game.Exit();
        }) { IsBackground = true };
        input.Start();
        game.Run();
        return endedByItself;
    }

    private static string Run(string arguments)
    {
        using var process = Process.Start(new ProcessStartInfo("xdotool", arguments) { RedirectStandardOutput = true });
        var output = process.StandardOutput.ReadToEnd();
        process.WaitForExit();
        return output.Trim();
    }
}
