/*
 * Wraps one rectangle, fixed at construction, so that Svg code can read its location, size and
 * bounds through ISvgBoundable.
 */
using System.Drawing;
using Svg;

namespace Melnotro.Sch.DataModel.EngineObjects.Utils.Images
{
    public class GenericBoundable : ISvgBoundable
    {
        private RectangleF rect;

        public GenericBoundable(RectangleF rect)
        {
            this.rect = rect;
        }

        public GenericBoundable(float x, float y, float width, float height)
        {
            rect  = new RectangleF(x, y, width, height);
        }

        public PointF Location => rect.Location;
        public SizeF Size => rect.Size;
        public RectangleF Bounds => rect;
    }
}
