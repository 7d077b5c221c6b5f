using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Engine;

namespace AG110_BaseApplication
{
    public class App : DEGame
    {
        public static Color ClearScreenColor { get; set; }
        public static bool AlwaysClearScreen { get; set; }

        public App()
        {
            new GraphicsDeviceManager(this);
            Content.RootDirectory = "Content";
        }

        /// <summary>
        /// Allows the game to perform any initialization it needs to before starting to run.
        /// This is where it can query for any required services and load any non-graphic
        /// related content.  Calling base.Initialize will enumerate through any components
        /// and initialize them as well.
        /// </summary>
        protected override void Initialize()
        {
            DE.Camera = new Camera(GraphicsDevice.Viewport.Bounds);
            
            base.Initialize();
            
            AlwaysClearScreen = true;
            ClearScreenColor = Color.CornflowerBlue;

            DE.World = new Game();
        }

        /// <summary>
        /// This is called when the game should draw itself.
        /// </summary>
        /// <param name="gameTime">Provides a snapshot of timing values.</param>
        protected override void Draw(GameTime gameTime)
        {
            if (AlwaysClearScreen)
            {
                GraphicsDevice.Clear(ClearScreenColor);
            }

            base.Draw(gameTime);
        }
    }
}
