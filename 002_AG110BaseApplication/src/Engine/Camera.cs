/*
 * Records only the width and height of the bounds it is given; the rectangle's X and Y are
 * dropped.
 */
using Microsoft.Xna.Framework;

namespace Engine
{
    public class Camera
    {
        public int Width { get; private set; }
        public int Height { get; private set; }

        public Camera(Rectangle bounds)
        {
            Width = bounds.Width;
            Height = bounds.Height;
        }
    }
}
