using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using System.Threading;
using AG110_BaseApplication;
using LineDraw;

/// <summary>
/// Starts games for the tests and drives the real game loop with X input from xdotool, as a user would.
/// </summary>
public static class Xdo
{
    // Kept and never disposed: MonoGame deletes a disposed game's GL context in the next Run(), after
    // that game's display is closed, which crashes the test process.
    private static readonly List<App> Apps = new List<App>();

    /// <summary>
    /// A new App, stepped once so that its world has begun, with a window title of its own.
    /// </summary>
    public static App NewApp()
    {
        // LineDrawer keeps the texel of the first device it draws on, as a program has one; each
        // test game has a device of its own.
        typeof(LineDrawer).GetField("blank", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        var app = new App();
        Apps.Add(app);
        app.Window.Title = $"test game {Apps.Count}";
        app.RunOneFrame();
        return app;
    }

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
    public static bool RunWithInput(App game, string commands)
    {
        var endedByItself = true;
        using var ended = new ManualResetEventSlim();
        var input = new Thread(() =>
        {
            var window = Run($"search --sync --onlyvisible --name \"^{game.Window.Title}$\"");
            Run($"windowfocus --sync {window} " + string.Format(commands, window));
            if (!ended.Wait(3000))
            {
                endedByItself = false;
                game.Exit();
            }
        });
        input.Start();
        game.Run();
        ended.Set();
        input.Join();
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
