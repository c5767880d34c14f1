/*
 * Drawing helpers: pack float RGB into a 32-bit ARGB value, find a named anchor point on a
 * rectangle, and draw text in the pass or fail color.
 */
using System.Drawing;
using System.Windows.Forms;

namespace PDNAnalyzer.Common
{
    class GraphicUtils
    {
        /// <summary>
        /// Each component is scaled by 255 and truncated, and alpha is always 0xFF. Example: (1,
        /// 0.5, 0) gives 255, 127 and 0, so 0xFFFF7F00. Components are not clamped, and the mask
        /// keeps only the low 8 bits.
        /// </summary>
        public static uint ToUIntColor(float r, float g, float b)
        {
            return 0xFF000000 |
                            ((uint)(r * 255) & 0xFF) << 16 |
                            ((uint)(g * 255) & 0xFF) << 8 |
                            ((uint)(b * 255) & 0xFF);
        }

        /// <summary>
        /// Starts at the top-left corner and adds offsets, using integer halves. A 5x5 rectangle at
        /// (0,0) gives MiddleCenter (2,2). Any RectPoint value without a case returns the top-left
        /// corner.
        /// </summary>
        public static Point GetRectPoint(Rectangle rect, RectPoint rectPoint)
        {
            var point = new Point(rect.Left, rect.Top);

            switch (rectPoint)
            {
                case RectPoint.MiddleCenter:
                    point.X += (rect.Width / 2);
                    point.Y += (rect.Height / 2);
                    break;
                case RectPoint.MiddleLeft:
                    point.Y += (rect.Height / 2);
                    break;
                case RectPoint.TopCenter:
                    point.X += (rect.Width / 2);
                    break;
                case RectPoint.TopRight:
                    point.X += rect.Width;
                    break;
                case RectPoint.BottomCenter:
                    point.X += (rect.Width / 2);
                    point.Y += rect.Height;
                    break;
                case RectPoint.BottomLeft:
                    point.Y += rect.Height;
                    break;
                case RectPoint.BottomRight:
                    point.X += rect.Width;
                    point.Y += rect.Height;
                    break;
                case RectPoint.MiddleRight:
                    point.X += rect.Width;
                    point.Y += (rect.Height / 2);
                    break;
            }

            return point;
        }

        /// <summary>
        /// The float rectangle is truncated to integers. The pens only supply a color, red for a
        /// failed check and green for a passed one, since TextRenderer takes a color.
        /// </summary>
        public static void DrawText(Graphics g, RectangleF rect, string text, bool isPassCriteria, Font font)
        {
            Rectangle rectangle = new Rectangle((int)rect.X, (int)rect.Y, (int)rect.Width, (int)rect.Height);

            if (!isPassCriteria)
            {
                using (var errorPen = new Pen(GraphicConstants.ErrorColor, GraphicConstants.ErrorPenWidth))
                {
                    TextRenderer.DrawText(g, text, font, rectangle, errorPen.Color);
                }
            }
            else
            {
                using (var passCorrectPen = new Pen(GraphicConstants.CorrectColor, GraphicConstants.CorrectPenWidth))
                {
                    TextRenderer.DrawText(g, text, font, rectangle, passCorrectPen.Color);
                }
            }
        }
    }
}
