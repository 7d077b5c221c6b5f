using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

namespace Utils
{
    /// <summary>
    /// The keyboard and mouse as they are this frame, and what changed since the last one.
    /// </summary>
    public static class DEInput
    {
        private static KeyboardState _keyboardState;
        private static KeyboardState _lastKeyboardState;
        private static MouseState _mouseState;
        private static MouseState _lastMouseState;

        public static Point MousePosition { get { return _mouseState.Position; } }

        /// <summary>
        /// Reads this frame's states; the game calls it once at the start of each Update.
        /// </summary>
        public static void Update()
        {
            _lastKeyboardState = _keyboardState;
            _lastMouseState = _mouseState;
            _keyboardState = Keyboard.GetState();
            _mouseState = Mouse.GetState();
        }

        public static bool IsNewLeftMousePress()
        {
            return _mouseState.LeftButton == ButtonState.Pressed && _lastMouseState.LeftButton == ButtonState.Released;
        }

        public static bool IsNewKeyPress(Keys key)
        {
            return _keyboardState.IsKeyDown(key) && _lastKeyboardState.IsKeyUp(key);
        }

        public static bool IsKeyDown(Keys key)
        {
            return _keyboardState.IsKeyDown(key);
        }
    }
}
