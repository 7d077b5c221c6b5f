/*
 * Runs a game whose world, once begun, loads a font and two images and adds a text box and a ball
 * object. Each draw paints those objects, then a two-segment path and four shapes through
 * LineDrawer.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using AG110_BaseApplication;
using AG110_BaseApplication.ExampleObjects;
using Engine;
using LineDraw;
using Utils;

namespace LineDrawExample
{
    /// <summary>
    /// The base application, showing a text box, the example object, a path and a few shapes.
    /// </summary>
    public class ExampleApp : App
    {
        protected override void Initialize()
        {
            // The DE.World setter calls Begin at once, and Begin loads through Library, so
            // Library's content manager must be in place before this line.
            base.Initialize();

            DE.World = new ExampleWorld();
        }
    }

    public class ExampleWorld : World
    {
        public override void Begin()
        {
            Library.LoadFonts("Fonts/", "Times12");
            Library.LoadImages("Images/", "TextBox", "ball2");

            Add(new TextBox("textbox", "TextBox", new Vector2(20, 20), "Times12"));
            Add(new ExampleGameObject("ball", new Vector2(400, 240)));
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            base.Draw(spriteBatch);

            // The path survives between frames and is redrawn whole until cleared. Without this,
            // each frame would add two more segments.
            LineDrawer.Clear();
            // Styles cover the segments after them: (20,100) to (120,160) is 2 pixels wide and
            // yellow, and the next one, to (220,100), is 4 pixels wide and red.
            LineDrawer.LineStyle(2, Color.Yellow);
            LineDrawer.MoveTo(new Vector2(20, 100));
            LineDrawer.LineTo(new Vector2(120, 160));
            LineDrawer.LineStyle(4, Color.Red);
            LineDrawer.LineTo(new Vector2(220, 100));

            LineDrawer.DrawRectangle(spriteBatch, 2, Color.Lime, new Rectangle(300, 60, 120, 80), 15);
            LineDrawer.DrawSolidCircle(spriteBatch, Color.Orange, new Vector2(580, 120), 50);
            LineDrawer.DrawArc(spriteBatch, 2, Color.Cyan, new Vector2(150, 380), 100, 50, 120, -90, 12);
            LineDrawer.DrawEllipse(spriteBatch, 2, Color.Magenta, new Vector2(600, 360), new Vector2(120, 60), 30, 36);
        }
    }

    public static class Program
    {
        static void Main()
        {
            using (var game = new ExampleApp())
            {
                game.Run();
            }
        }
    }
}
