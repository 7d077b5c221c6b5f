/*
 * Sets up a world that loads the Times12 font and TextBox image, adds a red exit hint, and shows
 * the mouse; End clears the loaded library lists.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Engine;
using Utils;

namespace AG110_BaseApplication
{
    public class Game : World
    {
        private Text _exitText;

        public override void Begin()
        {
            Library.LoadFonts("Fonts/", "Times12");
            Library.LoadImages("Images/", "TextBox");

            _exitText = new Text("font", new Vector2(10), "Times12", "Press Escape to exit.", Color.Red);
            Add(_exitText);

            // App.Draw clears with this color each frame while AlwaysClearScreen is true, so the
            // background turns black.
            App.ClearScreenColor = Color.Black;
            DE.IsMouseVisible = true;
        }
        public override void End()
        {
            Library.ClearLists();
        }

        public override void Update()
        {
            base.Update();
        }
        public override void Draw(SpriteBatch spriteBatch)
        {
            base.Draw(spriteBatch);
        }
    }
}
