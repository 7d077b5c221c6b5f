using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Utils
{
    /// <summary>
    /// A line of text drawn at its position in a font that the Library loaded.
    /// </summary>
    public class Text : Engine.GameObject
    {
        public string text;
        public SpriteFont Font { get; set; }
        public Color Color { get; set; }
        public float TextWidth { get { return Font.MeasureString(text).X; } }

        public Text(string type, Vector2 position, string fontName, string text, Color color)
        {
            ObjType = type;
            Position = position;
            Font = Engine.Library.Fonts[fontName];
            this.text = text;
            Color = color;
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            spriteBatch.DrawString(Font, text, Position, Color);
        }
    }
}
