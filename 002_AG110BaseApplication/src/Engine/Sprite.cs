/*
 * Draws a texture that Library must already hold, or construction throws. It draws at Position, at
 * full scale and untinted, turned by Rotation in radians about Origin. Origin starts at the
 * top-left corner; CenterOrigin moves it to the middle, (16, 16.5) for a 32 by 33 image, so the
 * sprite spins in place and Position marks its centre.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Engine
{
    /// <summary>
    /// An image that the Library loaded, drawn at a position with a rotation about its origin.
    /// </summary>
    public class Sprite
    {
        private readonly Texture2D _texture;

        public Vector2 Position { get; set; }
        public Vector2 Origin { get; set; }
        public float Rotation { get; set; }
        public int Width { get { return _texture.Width; } }
        public int Height { get { return _texture.Height; } }
        public Vector2 Center { get { return new Vector2(Width / 2f, Height / 2f); } }

        public Sprite(string assetName, Vector2 position)
        {
            _texture = Library.Images[assetName];
            Position = position;
        }

        public void CenterOrigin()
        {
            Origin = Center;
        }

        public void Draw(SpriteBatch spriteBatch)
        {
            spriteBatch.Draw(_texture, Position, null, Color.White, Rotation, Origin, 1f, SpriteEffects.None, 0);
        }
    }
}
