using System.Linq;
using System.Collections.Generic;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace Utils
{
    /// <summary>
    /// A single-line text field: a left click inside its container rectangle gives it focus, a left
    /// click outside takes focus away, and while it has focus each newly pressed key edits the text
    /// or moves the cursor.
    /// </summary>
    public class TextBox : Engine.GameObject
    {
        private readonly Text _text;
        public string Text { get { return _text.text; } }
        private bool _hasFocus;
        private bool _drawCursor;
        private Rectangle _container;
        /// <summary>
        /// Used as four insets rather than a rectangle: X is left, Y is top, Width is right and
        /// Height is bottom.
        /// </summary>
        private Rectangle _padding;
        /// <summary>
        /// Character index where the next typed character is inserted; it ranges from 0 to the text
        /// length.
        /// </summary>
        private int _cursorIndex;
        /// <summary>
        /// Pixel x of the cursor line, kept in step with _cursorIndex by adding or subtracting the
        /// measured width of each single character the cursor crosses.
        /// </summary>
        private float _cursorPos;
        private readonly float _cursorStartY;
        private readonly float _cursorEndY;

        public TextBox(string type, string assetName, Vector2 position, string fontName)
        {
            ObjType = type;
            Position = position;
            _padding = new Rectangle(5, 5, 5, 5);
            // The text starts at the top-left inner corner: a position of (100, 50) with 5-pixel
            // padding places it at (105, 55).
            _text = new Text("text", new Vector2(position.X + _padding.X, position.Y + _padding.Y), fontName, string.Empty, Color.Black);
            Graphic = new Engine.Sprite(assetName, position);
            // The clickable area takes the sprite's size, so clicks are tested against the drawn
            // graphic.
            _container = new Rectangle((int)position.X, (int)position.Y, Graphic.Width, Graphic.Height);
            _cursorIndex = 0;
            _cursorPos = _text.X;
            _cursorStartY = _text.Y;
            // The cursor spans the container height minus top and bottom padding: a height of 30
            // with padding 5 and 5 puts the end 20 pixels below the text's top.
            _cursorEndY = _text.Y + (_container.Height - (_padding.Y + _padding.Height));
        }
        
        /// <summary>
        /// Unlike the first constructor, the click area comes from the caller's container rather
        /// than from the sprite's size.
        /// </summary>
        public TextBox(string type, string assetName, Vector2 position, string fontName, Color color, Rectangle container, Rectangle padding)
        {
            ObjType = type;
            Position = position;
            _container = container;
            _padding = padding;
            _cursorIndex = 0; 
            _text = new Text("text", new Vector2(position.X + _padding.X, position.Y + _padding.Y), fontName, string.Empty, color);
            _cursorPos = _text.X;
            _cursorStartY = _text.Y;
            _cursorEndY = _text.Y + (_container.Height - (_padding.Y + _padding.Height));
            Graphic = new Engine.Sprite(assetName, position);
        }
        
        public override void Active(float deltaTime)
        {
            if (!_hasFocus && _container.Contains(DEInput.MousePosition) && DEInput.IsNewLeftMousePress())
            {
                _hasFocus = true;                
                _drawCursor = true;                
                // Registers UpdateDrawCursor on a one-second timer so the cursor blinks;
                // ClearTimer below removes it when focus is lost.
                SetTimer(1f, UpdateDrawCursor, true);
            }

            if (_hasFocus)
            {             
                if (_hasFocus && !_container.Contains(DEInput.MousePosition) && DEInput.IsNewLeftMousePress())
                {                    
                    _hasFocus = false;                    
                    _drawCursor = false;                    
                    ClearTimer(UpdateDrawCursor);
                }                

                CheckKeyPress();
            }            
        }
        
        private void UpdateDrawCursor()
        {            
            _drawCursor = !_drawCursor;
        }
        
        private void CheckKeyPress()
        {
            var keyboardState = Keyboard.GetState();            

            // Only keys that are newly pressed are handled, so holding a key does not repeat it
            // every frame.
            foreach (var pressedKey in keyboardState.GetPressedKeys().Where(pressedKey => DEInput.IsNewKeyPress(pressedKey)))
            {                
                if (pressedKey == Keys.Back)
                {
                    if (_cursorIndex > 0)
                    {
                        var c = _text.text[_cursorIndex - 1];
                        // The cursor moves left by the width of the character being removed: with
                        // "ab" and index 2, it moves back by the width of "b".
                        _cursorPos -= _text.Font.MeasureString(c.ToString()).X;
                        _text.text = _text.text.Remove(_cursorIndex - 1, 1);
                        _cursorIndex--;
                    }
                }
                else if (pressedKey == Keys.Delete)
                {
                    if (_cursorIndex < _text.text.Length)
                    {                        
                        // Delete removes the character to the right, so neither the cursor index
                        // nor its pixel position changes.
                        _text.text = _text.text.Remove(_cursorIndex, 1);
                    }
                }
                else if (pressedKey == Keys.Left)
                {
                    if (_cursorIndex > 0)
                    {
                        var c = _text.text[_cursorIndex - 1];
                        _cursorPos -= _text.Font.MeasureString(c.ToString()).X;
                        _cursorIndex--;
                    }
                }
                else if (pressedKey == Keys.Right)
                {
                    if (_cursorIndex < _text.text.Length)
                    {
                        // Moving right steps over the character at the current index, so that
                        // character's width is added.
                        var c = _text.text[_cursorIndex];
                        _cursorPos += _text.Font.MeasureString(c.ToString()).X;
                        _cursorIndex++;
                    }
                }
                else
                {                    
                    // A shift key does not count as a modifier of itself.
                    var alsoPressingShift = (DEInput.IsKeyDown(Keys.LeftShift) && pressedKey != Keys.LeftShift) || (DEInput.IsKeyDown(Keys.RightShift) && pressedKey != Keys.RightShift);

                    // Only keys in the mapping are typed, and only while the text is narrower than
                    // the inner width: a 200-pixel container with 5-pixel side padding stops
                    // taking input once the text reaches 190 pixels.
                    if (Engine.Helpers.TextBoxKeyHelper.KeyNameMapping.Keys.Contains(pressedKey) && !(_text.TextWidth >= _container.Width - (_padding.X + _padding.Width)))
                    {                    
                        var txt = Engine.Helpers.TextBoxKeyHelper.KeyNameMapping[pressedKey];

                        // Mapped names are lowercased unless shift is held.
                        if (!alsoPressingShift)
                            txt = txt.ToLower();
                        
                        _cursorPos += _text.Font.MeasureString(txt).X;
                        _text.text = _text.text.Insert(_cursorIndex, txt);
                        _cursorIndex++;
                    }                 
                }
            }
        }
        
        public override void Draw(SpriteBatch spriteBatch)
        {
            // The background is drawn first so that the text and cursor appear on top of it.
            Graphic.Draw(spriteBatch);
            _text.Draw(spriteBatch);

            if (_drawCursor)
            {                
                // The cursor is a vertical line at _cursorPos in the text's colour.
                LineDraw.LineDrawer.DrawLine(spriteBatch, 1, _text.Color, new Vector2(_cursorPos, _cursorStartY), new Vector2(_cursorPos, _cursorEndY));
            }
        }
    }
}
