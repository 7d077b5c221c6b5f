/*
 * Drives real games from Xdo end to end: the first frame's picture, Escape ending Run, DE.World
 * swapping and routing Update, and the example ball's motion. Tests run one at a time because they
 * share the DE, Library and LineDrawer statics.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using AG110_BaseApplication;
using AG110_BaseApplication.ExampleObjects;
using Engine;
using Utils;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class AppTests
{
    [Fact]
    public void StartShowsTheGameWorldOnBlackWithTheRedExitText()
    {
        var app = Xdo.NewApp();
        app.RunOneFrame();

        Assert.IsType<AG110_BaseApplication.Game>(DE.World);
        Assert.True(app.IsMouseVisible);
        var size = app.GraphicsDevice.PresentationParameters;
        var pixels = new Color[size.BackBufferWidth * size.BackBufferHeight];
        app.GraphicsDevice.GetBackBufferData(pixels);
        Assert.Equal(Color.Black, pixels[300 * size.BackBufferWidth + 300]);
        var red = 0;
        // Counts strongly red pixels (red over 128, green under 64) in x 10 to 199 and y 10 to 29,
        // where the exit text should be. Pixel (x, y) sits at index y times the back-buffer width
        // plus x.
        for (var y = 10; y < 30; y++)
            for (var x = 10; x < 200; x++)
                if (pixels[y * size.BackBufferWidth + x].R > 128 && pixels[y * size.BackBufferWidth + x].G < 64)
                    red++;
        Assert.True(red > 50, $"{red} red pixels");
    }

    [Fact]
    public void EscapeEndsTheRun()
    {
        var app = Xdo.NewApp();
        Assert.True(Xdo.RunWithInput(app, "mousemove --window {0} 300 300 " + Xdo.Key("Escape")));
    }

    private class ProbeWorld : World
    {
        public bool Began;
        public bool Updated;
        public override void Begin()
        {
            Began = true;
        }
        public override void Update()
        {
            Updated = true;
        }
    }

    [Fact]
    public void SettingTheWorldEndsTheOldAndBeginsTheNew()
    {
        var app = Xdo.NewApp();
        var probe = new ProbeWorld();

        DE.World = probe;

        Assert.True(probe.Began);
        // The probe world loads nothing, and the test expects the font lookup to throw once the
        // probe has replaced the first world.
        Assert.Throws<KeyNotFoundException>(() => new Text("font", Vector2.Zero, "Times12", "x", Color.Red));
        app.RunOneFrame();
        Assert.True(probe.Updated);
    }

    [Fact]
    public void ExampleObjectMovesSpinsAndBouncesInsideTheCamera()
    {
        var app = Xdo.NewApp();
        Library.LoadImages("Images/", "ball2");
        var ball = new ExampleGameObject("ball", new Vector2(100, 100));
        // Placed seventeen pixels in from the right and bottom edges, so within six frames it
        // should hit both and have its velocity reversed to (-200,-200).
        var atEdge = new ExampleGameObject("ball", new Vector2(DE.Camera.Width - 17, DE.Camera.Height - 17));
        DE.World.Add(ball);
        DE.World.Add(atEdge);

        for (var frame = 0; frame < 6; frame++)
            app.RunOneFrame();

        Assert.True(ball.Graphic.Rotation > 0);
        // Each axis should move 50 pixels per radian of spin, to one decimal place, which ties
        // motion and rotation to the same elapsed time.
        Assert.Equal(50 * ball.Graphic.Rotation, ball.X - 100, 1);
        Assert.Equal(50 * ball.Graphic.Rotation, ball.Y - 100, 1);
        Assert.Equal(ball.Position, ball.Graphic.Position);
        Assert.Equal(new Vector2(-200, -200), atEdge.Velocity);
    }
}
