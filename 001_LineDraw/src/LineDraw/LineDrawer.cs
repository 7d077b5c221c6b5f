/*
 * Draws lines and outlines of rectangles, circles, arcs and ellipses through a SpriteBatch by
 * stretching, rotating and tinting one 1x1 white texture. The shape helpers split each outline
 * into straight segments that end in DrawLine or DrawLine2, and those two create the texture from
 * the batch's graphics device on first use. Separately, LineStyle, MoveTo, LineTo and Clear keep a
 * static pen path, and each LineTo appends one segment and then redraws the whole stored path
 * through the sprite batch reached via Engine.DE. Shape angles are in degrees, while
 * SpriteBatch.Draw takes radians. SpriteBatch requires every draw to happen between its Begin and
 * End calls.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace LineDraw
{
    public static class LineDrawer
    {
        #region Fields
        /// <summary>
        /// 1x1 white texture, created lazily by the first DrawLine or DrawLine2 call. It is tinted
        /// by the draw color and scaled to length by width.
        /// </summary>
        private static Texture2D blank;
        /// <summary>
        /// Pen style that LineTo copies into each new Line. Lines already stored keep the style
        /// they were made with.
        /// </summary>
        private static Color _lineColor = Color.Red;
        private static float _lineWidth = 1;
        /// <summary>
        /// Stored pen path. It stays null until the first LineTo, and Clear empties it without
        /// setting it back to null.
        /// </summary>
        private static List<Line> _lines;
        /// <summary>
        /// Start point for the next LineTo when _shouldMoveTo is set or the path is empty. It
        /// defaults to (0,0), and Clear resets it to (0,0).
        /// </summary>
        private static Vector2 _lineStart;
        private static bool _shouldMoveTo;

        #endregion Fields


        #region Methods

        private static void InitLineDrawer(GraphicsDevice GraphicsDevice)
        {
            // The texture is bound to the device of whichever batch first draws, and every later
            // call reuses it.
            blank = new Texture2D(GraphicsDevice, 1, 1);
            blank.SetData(new Color[] { Color.White });
        }

        public static void LineStyle(float width, Color color)
        {
            _lineColor = color;
            _lineWidth = width;
        }

        /// <summary>
        /// Only the stored segments and the start point are reset. The list object is kept, and
        /// _shouldMoveTo is left as it is.
        /// </summary>
        public static void Clear()
        {
            if (_lines != null)
                _lines.Clear();
            _lineStart = Vector2.Zero;
        }

        /// <summary>
        /// Draws one segment immediately with the given style, without storing it or touching the
        /// pen path.
        /// </summary>
        public static void LineFromTo(Vector2 startPoint, Vector2 endPoint, Color lineColor, float lineWidth)
        {
            DrawLine(Engine.DE.SpriteBatch, lineWidth, lineColor, startPoint, endPoint);
        }

        /// <summary>
        /// Breaks the path: the next LineTo starts here instead of at the end of the previous
        /// segment.
        /// </summary>
        public static void MoveTo(Vector2 endPoint)
        {
            _lineStart = endPoint;
            _shouldMoveTo = true;
        }

        public static void LineTo(Vector2 endPoint)
        {
            if (_lines == null)
            {
                if (_lineStart == new Vector2()) _lineStart = Vector2.Zero;
                // The first segment starts at _lineStart, which is (0,0) unless MoveTo or Clear
                // set it.
                _lines = new List<Line>() { new Line(_lineStart, endPoint, _lineWidth, _lineColor) };
            }
            else
            {
                // After MoveTo, or on a path emptied by Clear, the new line starts at _lineStart.
                // Otherwise it continues from the end of the last stored line.
                Vector2 lastPoint = _shouldMoveTo || _lines.Count == 0 ? _lineStart : _lines[_lines.Count - 1].endPoint;
                _lines.Add(new Line(lastPoint, endPoint, _lineWidth, _lineColor));
            }

            if (_shouldMoveTo) _shouldMoveTo = false;

            // The whole path is redrawn on every call, so calling LineTo each frame keeps earlier
            // segments visible until Clear.
            foreach (var line in _lines)
            {
                DrawLine(Engine.DE.SpriteBatch, line.width, line.color, line.startPoint, line.endPoint);
            }
        }

        public static void DrawLine(SpriteBatch spriteBatch, float width, Color color, Vector2 point1, Vector2 point2)
        {
            if (blank == null)
            {
                InitLineDrawer(spriteBatch.GraphicsDevice);
            }
            
            // Atan2 of the delta gives the segment direction in radians. For example, (0,0) to
            // (3,4) gives about 0.927 and length 5.
            float angle = (float)Math.Atan2(point2.Y - point1.Y, point2.X - point1.X);
            float length = Vector2.Distance(point1, point2);
            
            // Origin (0, 0.5) is the middle of the texel's left edge, so the band is centred
            // across the segment. A width of 2 reaches 1 pixel to each side.
            spriteBatch.Draw(blank, point1, null, color, angle, new Vector2(0, 0.5f), new Vector2(length, width), SpriteEffects.None, 0);
        }

        /// <summary>
        /// The Line's own width and color are ignored here, and the arguments are used instead.
        /// </summary>
        public static void DrawLine(SpriteBatch spriteBatch, float width, Color color, Line line)
        {
            DrawLine(spriteBatch, width, color, line.startPoint, line.endPoint);
        }
        public static void DrawLine(SpriteBatch spriteBatch, Line line)
        {
            line.Draw(spriteBatch);
        }

        public static void DrawLine2(SpriteBatch spriteBatch, float width, Color color, Vector2 point1, Vector2 point2)
        {
            if (blank == null)
            {
                InitLineDrawer(spriteBatch.GraphicsDevice);
            }

            float angle = (float)Math.Atan2(point2.Y - point1.Y, point2.X - point1.X);
            float length = Vector2.Distance(point1, point2);

            // With origin zero, the band lies wholly on one side of the segment, the side reached
            // by turning its direction 90 degrees toward +Y.
            spriteBatch.Draw(blank, point1, null, color, angle, Vector2.Zero, new Vector2(length, width), SpriteEffects.None, 0);
        }

        public static void DrawLine2(SpriteBatch spriteBatch, float width, Color color, Line line)
        {
            DrawLine2(spriteBatch, width, color, line.startPoint, line.endPoint);
        }

        /// <summary>
        /// The edges go top, right, bottom, left, each as a centred band, so half the width falls
        /// outside the rectangle.
        /// </summary>
        public static void DrawRectangle(SpriteBatch spriteBatch, float width, Color color, Rectangle Rec)
        {
            DrawLine(spriteBatch, width, color, new Vector2(Rec.X, Rec.Y), new Vector2(Rec.X + Rec.Width, Rec.Y));
            DrawLine(spriteBatch, width, color, new Vector2(Rec.X + Rec.Width, Rec.Y), new Vector2(Rec.X + Rec.Width, Rec.Y + Rec.Height));
            DrawLine(spriteBatch, width, color, new Vector2(Rec.X + Rec.Width, Rec.Y + Rec.Height), new Vector2(Rec.X, Rec.Y + Rec.Height));
            DrawLine(spriteBatch, width, color, new Vector2(Rec.X, Rec.Y + Rec.Height), new Vector2(Rec.X, Rec.Y));
        }

        /// <summary>
        /// Rotation is in degrees about Rec.Center, which is an integer point.
        /// </summary>
        public static void DrawRectangle(SpriteBatch spriteBatch, float width, Color color, Rectangle Rec, float rotation)
        {
            Vector2 Center = new Vector2(Rec.Center.X, Rec.Center.Y);
            DrawRectangle(spriteBatch, width, color, Rec, rotation, Center);
        }

        public static void DrawRectangle(SpriteBatch spriteBatch, float width, Color color, Rectangle Rec, float Rotation, Vector2 Center)
        {
            // Each corner is rotated about Center separately, and the rotated corners are then
            // joined.
            DrawLine(spriteBatch, width, color, RotatePoint(Center, Rotation, new Vector2(Rec.X, Rec.Y)), RotatePoint(Center, Rotation, new Vector2(Rec.X + Rec.Width, Rec.Y)));
            DrawLine(spriteBatch, width, color, RotatePoint(Center, Rotation, new Vector2(Rec.X + Rec.Width, Rec.Y)), RotatePoint(Center, Rotation, new Vector2(Rec.X + Rec.Width, Rec.Y + Rec.Height)));
            DrawLine(spriteBatch, width, color, RotatePoint(Center, Rotation, new Vector2(Rec.X + Rec.Width, Rec.Y + Rec.Height)), RotatePoint(Center, Rotation, new Vector2(Rec.X, Rec.Y + Rec.Height)));
            DrawLine(spriteBatch, width, color, RotatePoint(Center, Rotation, new Vector2(Rec.X, Rec.Y + Rec.Height)), RotatePoint(Center, Rotation, new Vector2(Rec.X, Rec.Y)));
        }

        /// <summary>
        /// One vertical band as wide as the rectangle fills it. For example, (10,20,40,30) draws
        /// from (30,50) to (30,20) with width 40, covering x 10 to 50.
        /// </summary>
        public static void DrawSolidRectangle(SpriteBatch spriteBatch, Color color, Rectangle Rec)
        {
            float width = Rec.Width;
            DrawLine(spriteBatch, width, color, new Vector2(Rec.Center.X, Rec.Bottom), new Vector2(Rec.Center.X, Rec.Top));
        }

        public static void DrawSolidRectangle(SpriteBatch spriteBatch, Color color, Rectangle Rec, float Rotation, Vector2 Center)
        {
            float width = Rec.Width;
            // Both endpoints of the bar are rotated about Center, and the band's width turns with
            // them.
            DrawLine(spriteBatch, width, color, RotatePoint(Center, Rotation, new Vector2(Rec.Center.X, Rec.Bottom)), RotatePoint(Center, Rotation, new Vector2(Rec.Center.X, Rec.Top)));
        }

        public static void DrawSolidRectangle(SpriteBatch spriteBatch, Color color, Rectangle Rec, float Rotation)
        {
            DrawSolidRectangle(spriteBatch, color, Rec, Rotation, new Vector2(Rec.Center.X, Rec.Center.Y));
        }

        /// <summary>
        /// Vertices sit on Radius at steps of 360/Sides degrees, starting at angle 0. DrawLine2
        /// puts each band on the inner side of its chord, so the width grows inward.
        /// </summary>
        public static void DrawCircle(SpriteBatch spriteBatch, float width, Color color, Vector2 Position, float Radius, int Sides)
        {
            Vector2 Start = new Vector2(Radius, 0);
            Vector2 temp;

            Vector2 last = Start;
            // Fewer than 3 sides cannot enclose an area, so 36 is used instead.
            if (Sides < 3) Sides = 36;

            float degreesPerSide = 360f / Sides;

            for (int i = 1; i < Sides; i++)
            {
                temp = AngleToV2(i * degreesPerSide, Radius);
                DrawLine2(spriteBatch, width, color, Position + last, Position + temp);
                last = temp;
            }
            // The loop stops one vertex short, and this segment closes the polygon back to Start.
            DrawLine2(spriteBatch, width, color, Position + last, Position + Start);
        }

        public static void DrawSolidCircle(SpriteBatch spriteBatch, Color color, Vector2 Center, float Radius)
        {
            if (Radius == 0)
                return;

            Rectangle Rec = new Rectangle();

            if (Radius < 0)
                Radius = -Radius;

            // The number of bars grows with the radius, with at least 10. For example, radius 250
            // gives 25 bars.
            int Sides = (int)(Radius / 10);

            if (Sides < 10)
                Sides = 10;


            Rec.Height = (int)(Radius * 2);
            Rec.Width = 32;

            if (Radius < 100)
            {
                float temp = Radius;

                if (temp < 20)
                    temp = 20;

                // Below radius 100, the bar width shrinks in proportion, down to the width for
                // radius 20. For example, radius 50 gives width 16, and radius 2 gives width 6.
                Rec.Width = (int)(32 * (temp / 100));
            }
            // The bar is centred on Center and runs the full diameter vertically. Rec uses
            // integers, so the centre can be up to about a pixel off.
            Rec.X = (int)(Center.X - Rec.Width / 2);
            Rec.Y = (int)(Center.Y - Radius);
            // Bars turn in steps of 180/Sides degrees about Rec.Center. A bar rotated 180 degrees
            // covers itself, so half a turn is enough to fill the disc.
            for (int i = 0; i < Sides; i++)
            {
                DrawSolidRectangle(spriteBatch, color, Rec, i * (180f / Sides));
            }
        }

        /// <summary>
        /// Rotation is the middle of the arc and Arc is its total span, both in degrees. For
        /// example, Arc 90, Rotation 0 and Sides 3 put outer points at -45, -15, 15 and 45.
        /// </summary>
        public static void DrawArc(SpriteBatch spriteBatch, float width, Color color, Vector2 Position, float OuterRadius, float InnerRadius, float Arc, float Rotation, int Sides)
        {
            if (Sides < 3)
                Sides = 12;

            float degreesPerSide = Arc / Sides;
            Vector2 last = AngleToV2(Rotation - Arc / 2, OuterRadius);
            Vector2 temp = AngleToV2(Rotation + Arc / 2, OuterRadius);
            Vector2 Innerlast = AngleToV2(Rotation - Arc / 2, InnerRadius);
            Vector2 Innertemp = AngleToV2(Rotation + Arc / 2, InnerRadius);

            // Radial edges run from the outer to the inner radius at both ends. With InnerRadius 0
            // they meet at Position, giving a wedge.
            DrawLine(spriteBatch, width, color, Position + last, Position + Innerlast);
            DrawLine(spriteBatch, width, color, Position + temp, Position + Innertemp);

            // The inner edge is one straight chord, not a curve.
            if (InnerRadius > 0)
                DrawLine(spriteBatch, width, color, Position + Innerlast, Position + Innertemp);

            Vector2 NextPoint;

            Vector2 Start = last;

            for (int i = 1; i < Sides; i++)
            {
                NextPoint = AngleToV2(i * degreesPerSide + (Rotation - Arc / 2), OuterRadius);
                DrawLine(spriteBatch, width, color, Position + Start, Position + NextPoint);
                Start = NextPoint;
            }
            // Joins the last loop point to the arc's far end, which was computed exactly rather
            // than accumulated.
            DrawLine(spriteBatch, width, color, Position + Start, Position + temp);
        }

        /// <summary>
        /// Axis holds the two semi-axes, and points are spaced by the parametric angle, not by the
        /// true polar angle. Orientation is fixed and the band sits inside, as in DrawCircle.
        /// </summary>
        public static void DrawEllipse(SpriteBatch spriteBatch, float width, Color color, Vector2 Position, Vector2 Axis, int Sides)
        {
            Vector2 Start = new Vector2(Axis.X, 0);
            Vector2 temp;

            Vector2 last = Start;
            if (Sides < 3) Sides = 36;

            float degreesPerSide = 360f / Sides;

            for (int i = 1; i < Sides; i++)
            {
                temp = AngleToEllipseV2(i * degreesPerSide, 1, Axis);
                DrawLine2(spriteBatch, width, color, Position + last, Position + temp);
                last = temp;
            }
            DrawLine2(spriteBatch, width, color, Position + last, Position + Start);
        }

        public static void DrawEllipse(SpriteBatch spriteBatch, float width, Color color, Vector2 Position, Vector2 Axis, float Rotation, int Sides)
        {
            DrawEllipse(spriteBatch, width, color, Position, Axis, Rotation, Vector2.Zero, Sides);
        }

        public static void DrawEllipse(SpriteBatch spriteBatch, float width, Color color, Vector2 Position, Vector2 Axis, float Rotation, Vector2 Center, int Sides)
        {
            Vector2 origin = Vector2.Zero;

            // Points are kept relative to Position, so the pivot must be too. For example,
            // Position (100,100) and Center (120,100) rotate about (20,0). Passing Vector2.Zero
            // rotates about Position itself.
            if (Center != Vector2.Zero)
                origin = Center - Position;

            // Each vertex is rotated about the pivot before Position is added back.
            Vector2 Start = RotatePoint(origin, Rotation, new Vector2(Axis.X, 0));
            Vector2 temp;

            Vector2 last = Start;
            if (Sides < 3) Sides = 36;

            float degreesPerSide = 360f / Sides;

            for (int i = 1; i < Sides; i++)
            {
                temp = RotatePoint(origin, Rotation, AngleToEllipseV2(i * degreesPerSide, 1, Axis));
                DrawLine2(spriteBatch, width, color, Position + last, Position + temp);
                last = temp;
            }
            DrawLine2(spriteBatch, width, color, Position + last, Position + Start);
        }

        public static void DrawEllipse(SpriteBatch spriteBatch, float width, Color color, Rectangle Rec, int sides)
        {
            Vector2 Origin = Vector2.Zero;
            Vector2 Axis = Vector2.Zero;

            Origin.X = Rec.Center.X;
            Origin.Y = Rec.Center.Y;

            // Half of the width and height, as floats, so odd sizes keep their half pixel.
            Axis.X = Rec.Width / 2f;
            Axis.Y = Rec.Height / 2f;

            //Position & Axis
            DrawEllipse(spriteBatch, width, color, Origin, Axis, sides);
        }

        /// <summary>
        /// Vector2.Zero as the pivot makes the overload below rotate about the rectangle's centre.
        /// </summary>
        public static void DrawEllipse(SpriteBatch spriteBatch, float width, Color color, Rectangle Rec, float rotation, int sides)
        {
            DrawEllipse(spriteBatch, width, color, Rec, rotation, Vector2.Zero, sides);
        }

        public static void DrawEllipse(SpriteBatch spriteBatch, float width, Color color, Rectangle Rec, float rotation, Vector2 RotCenter, int Sides)
        {
            Vector2 Origin = Vector2.Zero;
            Vector2 Axis = Vector2.Zero;

            Origin.X = Rec.Center.X;
            Origin.Y = Rec.Center.Y;

            Axis.X = Rec.Width / 2f;
            Axis.Y = Rec.Height / 2f;

            //Position & Axis
            DrawEllipse(spriteBatch, width, color, Origin, Axis, rotation, RotCenter, Sides);
        }

        /// <summary>
        /// Angle is in degrees, with 0 along +X. On a y-down screen, 90 with length 10 gives about
        /// (0,10), pointing down.
        /// </summary>
        public static Vector2 AngleToV2(float angle, float length)
        {
            Vector2 point = Vector2.Zero;

            point.X = (float)Math.Cos(MathHelper.ToRadians(angle)) * length;
            point.Y = (float)Math.Sin(MathHelper.ToRadians(angle)) * length;

            return point;
        }

        /// <summary>
        /// Cosine and sine are scaled separately by the two axes and then by length, tracing an
        /// ellipse as the angle varies.
        /// </summary>
        public static Vector2 AngleToEllipseV2(float angle, float length, Vector2 Axis)
        {
            Vector2 point = Vector2.Zero;

            point.X = (float)Math.Cos(MathHelper.ToRadians(angle)) * Axis.X * length;
            point.Y = (float)Math.Sin(MathHelper.ToRadians(angle)) * Axis.Y * length;

            return point;
        }

        public static Vector2 AngleToEllipseV2(float angle, Vector2 Axis)
        {
            return AngleToEllipseV2(angle, 1, Axis);
        }

        /// <summary>
        /// The delta is start minus end, so the result is the direction from endPoint to startPoint
        /// in degrees. For example, start (0,0) and end (10,0) give 180.
        /// </summary>
        public static float V2ToAngle(Vector2 startPoint, Vector2 endPoint)
        {
            float deltaX = startPoint.X - endPoint.X;
            float deltaY = startPoint.Y - endPoint.Y;

            return (float)(Math.Atan2(deltaY, deltaX) * 180 / Math.PI);
        }

        /// <summary>
        /// Vector2 is a struct, so changes to point affect only this copy. For example, (1,0)
        /// turned 90 degrees about (0,0) comes out at about (0,1).
        /// </summary>
        public static Vector2 RotatePoint(Vector2 Center, float angle, Vector2 point)
        {
            float sin = (float)Math.Sin(MathHelper.ToRadians(angle));
            float cos = (float)Math.Cos(MathHelper.ToRadians(angle));

            point.X -= Center.X;
            point.Y -= Center.Y;

            float newX = point.X * cos - point.Y * sin;
            float newY = point.X * sin + point.Y * cos;

            point.X = newX + Center.X;
            point.Y = newY + Center.Y;

            return point;
        }
        #endregion Methods
    }
}
