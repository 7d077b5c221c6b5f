/*
 * Moves a spinning ball sprite diagonally and reverses a velocity component whenever the sprite
 * reaches that axis's camera edge, so it bounces around the view.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;
using Engine;

namespace AG110_BaseApplication.ExampleObjects
{
    public class ExampleGameObject : GameObject
    {
        public ExampleGameObject(string type, Vector2 position) : base()
        {
            ObjType = type;
            Position = position;

            Graphic = new Sprite("ball2", Position);
            Graphic.CenterOrigin();

            Velocity = new Vector2(200, 200);
        }

        public override void Active(float deltaTime)
        {
            Position += Velocity * deltaTime;
            Graphic.Rotation += 4 * deltaTime;

            // Center insets the turn point from each edge: with a camera width of 800 and Center.X
            // of 16, X reverses at 784 or above and at 16 or below.
            if (X >= DE.Camera.Width - Graphic.Center.X || X <= Graphic.Center.X)
                Velocity.X *= -1;

            if (Y >= DE.Camera.Height - Graphic.Center.Y || Y <= Graphic.Center.Y)
                Velocity.Y *= -1;
        }
        public override void Draw(SpriteBatch spriteBatch)
        {
            Graphic.Draw(spriteBatch);
        }
    }
}
