/*
 * Renders LineDrawer calls into a small off-screen target and checks pixels. The path test follows
 * the shared path across four draws, and the shape table checks, for each drawing call, points
 * that must be lit and points that must stay black. The geometry test pins angles to degrees, with
 * y pointing down the screen.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using AG110_BaseApplication;
using Engine;
using LineDraw;
using Xunit;

public class LineDrawerTests
{
    private const int Size = 100;

    // Draws with the engine's open sprite batch, as a world's Draw does, into a target read back after.
    private static Color[] Draw(App app, Action draw)
    {
        // A fresh 100 by 100 target is cleared to black each time, so each result holds only what
        // that one call drew. The back buffer is bound again before GetData reads the pixels.
        var target = new RenderTarget2D(app.GraphicsDevice, Size, Size);
        app.GraphicsDevice.SetRenderTarget(target);
        app.GraphicsDevice.Clear(Color.Black);
        DE.SpriteBatch.Begin();
        draw();
        DE.SpriteBatch.End();
        app.GraphicsDevice.SetRenderTarget(null);
        var pixels = new Color[Size * Size];
        target.GetData(pixels);
        return pixels;
    }

    private static Color At(Color[] pixels, int x, int y)
    {
        return pixels[y * Size + x];
    }

    // Lit at the point or next to it: outlines of one or two pixels need not cover it exactly.
    private static bool LitNear(Color[] pixels, int x, int y)
    {
        // Looks one pixel to either side, so callers keep lit points at least one pixel inside the
        // square or the index leaves the array.
        for (var dy = -1; dy <= 1; dy++)
            for (var dx = -1; dx <= 1; dx++)
                if (At(pixels, x + dx, y + dy) != Color.Black)
                    return true;
        return false;
    }

    [Fact]
    public void PathsKeepEachLinesStyleAndAreRedrawnWholeUntilCleared()
    {
        var app = Xdo.NewApp();
        // The path lives in LineDrawer's statics, so anything left by an earlier test would be
        // drawn too.
        LineDrawer.Clear();

        var path = Draw(app, () =>
        {
            LineDrawer.LineStyle(5, Color.Red);
            LineDrawer.MoveTo(new Vector2(10, 10));
            LineDrawer.LineTo(new Vector2(90, 10));
            LineDrawer.LineStyle(3, Color.Blue);
            LineDrawer.LineTo(new Vector2(90, 90));
        });
        // There is only one LineTo here, yet the checks expect the red and blue segments as well:
        // the path is redrawn whole, and the new segment to (10,90) keeps the last style, blue.
        var nextFrame = Draw(app, () => LineDrawer.LineTo(new Vector2(10, 90)));
        var cleared = Draw(app, () =>
        {
            LineDrawer.Clear();
            LineDrawer.LineStyle(3, Color.Lime);
            // There is no MoveTo after Clear, and (25,25) is expected to be lime, so this segment
            // runs from (0,0) to (50,50).
            LineDrawer.LineTo(new Vector2(50, 50));
            // The arguments are from, to, colour and width. The next draw expects (75,70) to be
            // black again, so this line is drawn once and not kept in the path.
            LineDrawer.LineFromTo(new Vector2(60, 70), new Vector2(90, 70), Color.Yellow, 3);
        });
        // Continues from (50,50) in lime, the style set in the previous draw, so (35,50) on the
        // way to (20,50) is lime.
        var afterOnce = Draw(app, () => LineDrawer.LineTo(new Vector2(20, 50)));

        Assert.Equal(Color.Red, At(path, 50, 11));
        Assert.Equal(Color.Blue, At(path, 90, 50));
        Assert.Equal(Color.Red, At(nextFrame, 50, 11));
        Assert.Equal(Color.Blue, At(nextFrame, 90, 50));
        Assert.Equal(Color.Blue, At(nextFrame, 50, 90));
        Assert.Equal(Color.Lime, At(cleared, 25, 25));
        Assert.Equal(Color.Black, At(cleared, 50, 10));
        Assert.Equal(Color.Yellow, At(cleared, 75, 70));
        Assert.Equal(Color.Black, At(afterOnce, 75, 70));
        Assert.Equal(Color.Lime, At(afterOnce, 35, 50));
    }

    [Fact]
    public void ShapesDrawWhereTheirCallsAsk()
    {
        var app = Xdo.NewApp();
        var c = Color.White;
        // Each entry holds a drawing call, points LitNear must find lit, and points that must be
        // exactly black. DrawLine at width 4 on y 50 lights 48 to 51, while DrawLine2 lights 50 to
        // 53. A 20-pixel square at (10,10) turned 180 about (50,50) lands on 70 to 90.
        var shapes = new (Action<SpriteBatch> Draw, (int X, int Y)[] Lit, (int X, int Y)[] Dark)[]
        {
            (sb => LineDrawer.DrawLine(sb, 4, c, new Vector2(10, 50), new Vector2(90, 50)), new[] { (50, 48), (50, 51) }, new[] { (50, 53) }),
            (sb => LineDrawer.DrawLine2(sb, 4, c, new Vector2(10, 50), new Vector2(90, 50)), new[] { (50, 50), (50, 53) }, new[] { (50, 48) }),
            (sb => LineDrawer.DrawLine(sb, new Line(new Vector2(50, 10), new Vector2(50, 90), 3, c)), new[] { (50, 50) }, new[] { (40, 50) }),
            (sb => LineDrawer.DrawLine(sb, 3, c, new Line(new Vector2(10, 20), new Vector2(90, 20), 1, Color.Red)), new[] { (50, 20) }, new[] { (50, 50) }),
            (sb => LineDrawer.DrawLine2(sb, 4, c, new Line(new Vector2(10, 50), new Vector2(90, 50), 1, Color.Red)), new[] { (50, 53) }, new[] { (50, 48) }),
            (sb => LineDrawer.DrawRectangle(sb, 2, c, new Rectangle(10, 10, 80, 80)), new[] { (50, 10), (10, 50), (90, 50), (50, 90) }, new[] { (50, 50) }),
            (sb => LineDrawer.DrawRectangle(sb, 2, c, new Rectangle(20, 40, 60, 20), 90), new[] { (50, 20), (40, 50) }, new[] { (20, 50), (50, 40) }),
            (sb => LineDrawer.DrawRectangle(sb, 2, c, new Rectangle(10, 10, 20, 20), 180, new Vector2(50, 50)), new[] { (80, 70), (70, 80) }, new[] { (20, 10) }),
            (sb => LineDrawer.DrawSolidRectangle(sb, c, new Rectangle(10, 20, 40, 30)), new[] { (11, 21), (48, 48) }, new[] { (55, 35), (30, 15) }),
            (sb => LineDrawer.DrawSolidRectangle(sb, c, new Rectangle(20, 40, 60, 20), 90), new[] { (50, 25), (50, 75) }, new[] { (25, 50) }),
            (sb => LineDrawer.DrawSolidRectangle(sb, c, new Rectangle(40, 0, 20, 20), 180, new Vector2(50, 20)), new[] { (50, 30) }, new[] { (50, 10) }),
            (sb => LineDrawer.DrawCircle(sb, 2, c, new Vector2(50, 50), 30, 36), new[] { (80, 50), (50, 80), (20, 50), (50, 20) }, new[] { (50, 50) }),
            (sb => LineDrawer.DrawSolidCircle(sb, c, new Vector2(50, 50), 30), new[] { (50, 50), (50, 25), (70, 50) }, new[] { (85, 85) }),
            (sb => LineDrawer.DrawArc(sb, 2, c, new Vector2(50, 50), 40, 20, 90, 90, 12), new[] { (50, 90), (50, 64) }, new[] { (50, 10), (50, 50) }),
            (sb => LineDrawer.DrawEllipse(sb, 2, c, new Vector2(50, 50), new Vector2(40, 20), 36), new[] { (90, 50), (50, 70), (50, 30) }, new[] { (50, 50), (50, 90) }),
            (sb => LineDrawer.DrawEllipse(sb, 2, c, new Vector2(50, 50), new Vector2(40, 20), 90, 36), new[] { (50, 90), (70, 50) }, new[] { (90, 50) }),
            (sb => LineDrawer.DrawEllipse(sb, 2, c, new Vector2(30, 50), new Vector2(10, 10), 180, new Vector2(50, 50), 36), new[] { (60, 50), (80, 50) }, new[] { (20, 50), (40, 50) }),
            (sb => LineDrawer.DrawEllipse(sb, 2, c, new Rectangle(10, 30, 80, 40), 36), new[] { (50, 30), (90, 50) }, new[] { (50, 10) }),
            (sb => LineDrawer.DrawEllipse(sb, 2, c, new Rectangle(10, 30, 80, 40), 90, 36), new[] { (50, 10), (70, 50) }, new[] { (10, 50) }),
            (sb => LineDrawer.DrawEllipse(sb, 2, c, new Rectangle(20, 40, 20, 20), 180, new Vector2(50, 50), 36), new[] { (60, 50), (80, 50) }, new[] { (20, 50), (40, 50) }),
        };

        // The lambda captures i, but Draw invokes it at once, before the loop moves i on.
        for (var i = 0; i < shapes.Length; i++)
        {
            var pixels = Draw(app, () => shapes[i].Draw(DE.SpriteBatch));
            foreach (var (x, y) in shapes[i].Lit)
                Assert.True(LitNear(pixels, x, y), $"shape {i}: ({x},{y}) is not drawn");
            foreach (var (x, y) in shapes[i].Dark)
                Assert.True(At(pixels, x, y) == Color.Black, $"shape {i}: ({x},{y}) is drawn");
        }
    }

    [Fact]
    public void GeometryIsInDegreesWithScreenYDown()
    {
        // Angles are in degrees and y grows downward: 90 degrees with length 2 gives (0,2). The
        // ellipse version also scales by each radius, so 2 times (3,4) at 90 gives (0,8).
        AssertNear(new Vector2(0, 2), LineDrawer.AngleToV2(90, 2));
        AssertNear(new Vector2(0, 8), LineDrawer.AngleToEllipseV2(90, 2, new Vector2(3, 4)));
        AssertNear(new Vector2(-3, 0), LineDrawer.AngleToEllipseV2(180, new Vector2(3, 4)));
        Assert.Equal(180, LineDrawer.V2ToAngle(Vector2.Zero, new Vector2(1, 0)), 3);
        Assert.Equal(90, LineDrawer.V2ToAngle(Vector2.Zero, new Vector2(0, -1)), 3);
        // RotatePoint turns the last point about the first: (1,0) turned 90 about the origin goes
        // to (0,1), clockwise on screen, and (11,10) turned 180 about (10,10) goes to (9,10).
        AssertNear(new Vector2(0, 1), LineDrawer.RotatePoint(Vector2.Zero, 90, new Vector2(1, 0)));
        AssertNear(new Vector2(9, 10), LineDrawer.RotatePoint(new Vector2(10, 10), 180, new Vector2(11, 10)));
    }

    private static void AssertNear(Vector2 expected, Vector2 actual)
    {
        // Compares by distance within 1e-4, since the trigonometry leaves small float errors.
        Assert.True(Vector2.Distance(expected, actual) < 1e-4f, $"{actual} is not {expected}");
    }
}
