using Microsoft.Xna.Framework.Graphics;

namespace Engine
{
    /// <summary>
    /// What the whole program shares: the running game, its sprite batch, camera and world.
    /// </summary>
    public static class DE
    {
        private static World _world;

        internal static DEGame Game { get; set; }
        public static SpriteBatch SpriteBatch { get; internal set; }
        public static Camera Camera { get; set; }

        /// <summary>
        /// Setting a new world ends the old one and begins the new one.
        /// </summary>
        public static World World
        {
            get { return _world; }
            set
            {
                if (_world != null)
                    _world.End();
                _world = value;
                _world.Begin();
            }
        }

        public static bool IsMouseVisible
        {
            get { return Game.IsMouseVisible; }
            set { Game.IsMouseVisible = value; }
        }
    }
}
