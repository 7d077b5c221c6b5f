/*
 * Types into real text boxes with xdotool and checks editing, case, width and focus. It also
 * checks that a repeating timer fires on schedule and stops once cleared.
 */
using Microsoft.Xna.Framework;
using AG110_BaseApplication;
using Engine;
using Utils;
using Xunit;

public class TextBoxTests
{
    private static string Type(params string[] keys)
    {
        return string.Concat(System.Array.ConvertAll(keys, Xdo.Key));
    }

    [Fact]
    public void ClickingInAndTypingEditsTheText()
    {
        var app = Xdo.NewApp();
        var box = new TextBox("box", "TextBox", new Vector2(50, 100), "Times12");
        DE.World.Add(box);

        Xdo.RunWithInput(app, "mousemove --window {0} 60 110 " + Xdo.Click()
            + Type("h", "e", "l", "l", "o", "space", "4", "2", "BackSpace", "Left", "Left", "Delete", "Right", "x", "Escape"));

        // "hello 42" plus BackSpace gives "hello 4"; two Lefts put the caret before the space,
        // Delete removes it, Right moves past the 4, and x makes "hello4x". Letters arrive lower
        // case without shift, and Escape ends the run.
        Assert.Equal("hello4x", box.Text);
    }

    [Fact]
    public void ShiftUppercasesAndTypingStopsAtTheWidthOrOutOfFocus()
    {
        var app = Xdo.NewApp();
        var box = new TextBox("box", "TextBox", new Vector2(50, 100), "Times12", Color.Black, new Rectangle(50, 100, 40, 30), new Rectangle(5, 5, 5, 5));
        DE.World.Add(box);

        Xdo.RunWithInput(app, "mousemove --window {0} 60 110 " + Xdo.Click() + Type("BackSpace", "shift+w")
            + "mousemove --window {0} 300 300 " + Xdo.Click() + Type("z")
            + "mousemove --window {0} 60 110 " + Xdo.Click() + Type("w", "w", "w", "w", "w", "w", "Escape"));

        // Shift+w gives W, the z typed after clicking outside is expected to be dropped, and the
        // narrower box should stop the six w's short.
        Assert.StartsWith("Ww", box.Text);
        Assert.DoesNotContain("z", box.Text);
        Assert.True(box.Text.Length < 7, box.Text);
    }

    private class Blinker : GameObject
    {
        public int Blinks;
        public void Blink()
        {
            Blinks++;
        }
    }

    [Fact]
    public void RepeatingTimerFiresEachPeriodUntilCleared()
    {
        var app = Xdo.NewApp();
        var blinker = new Blinker();
        DE.World.Add(blinker);

        blinker.SetTimer(0.1f, blinker.Blink, true);
        // If each frame advances 1/60 second, 30 frames are half a second, about five firings at
        // 0.1. The range allows one either way, and after clearing the count must not change.
        for (var frame = 0; frame < 30; frame++)
            app.RunOneFrame();
        var blinks = blinker.Blinks;
        blinker.ClearTimer(blinker.Blink);
        for (var frame = 0; frame < 12; frame++)
            app.RunOneFrame();

        Assert.InRange(blinks, 4, 6);
        Assert.Equal(blinks, blinker.Blinks);
    }
}
