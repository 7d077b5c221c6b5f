/*
 * Stores one segment's ends, width and colour so it can be drawn again later. Draw hands them to
 * LineDrawer.DrawLine on the caller's sprite batch, which must already be begun.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace LineDraw
{
    /// <summary>
    /// A stored line with its own width and colour.
    /// </summary>
    public class Line
    {
        public Vector2 startPoint;
        public Vector2 endPoint;
        public float width;
        public Color color;

        public Line(Vector2 startPoint, Vector2 endPoint, float width, Color color)
        {
            this.startPoint = startPoint;
            this.endPoint = endPoint;
            this.width = width;
            this.color = color;
        }

        public void Draw(SpriteBatch spriteBatch)
        {
            LineDrawer.DrawLine(spriteBatch, width, color, startPoint, endPoint);
        }
    }
}
