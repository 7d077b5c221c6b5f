/*
 * Registers itself as DE.Game when built, and LoadContent creates the shared sprite batch and
 * gives Library the content manager. Each frame it reads input once, exits on Escape, hands the
 * current world the elapsed seconds before updating it, and draws the world inside one Begin/End
 * pair. DE.World must therefore be set before the first frame.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Utils;

namespace Engine
{
    /// <summary>
    /// The game that the engine runs: it reads input, updates the current world and draws it.
    /// </summary>
    public class DEGame : Microsoft.Xna.Framework.Game
    {
        public DEGame()
        {
            DE.Game = this;
        }

        protected override void LoadContent()
        {
            DE.SpriteBatch = new SpriteBatch(GraphicsDevice);
            Library.Content = Content;
        }

        protected override void Update(GameTime gameTime)
        {
            DEInput.Update();

            if (DEInput.IsKeyDown(Keys.Escape))
                Exit();

            DE.World.DeltaTime = (float)gameTime.ElapsedGameTime.TotalSeconds;
            DE.World.Update();

            base.Update(gameTime);
        }

        protected override void Draw(GameTime gameTime)
        {
            DE.SpriteBatch.Begin();
            DE.World.Draw(DE.SpriteBatch);
            DE.SpriteBatch.End();

            base.Draw(gameTime);
        }
    }
}
