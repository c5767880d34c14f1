/*
 * Marks a single point with four small filled squares at the corners of a box centered on it.
 * Sizes are divided by zoom, so their product with zoom stays fixed.
 */
using Melnotro.GeometryMaker;
using Melnotro.GeometryMaker.GeometryItem;
using SharpDX.Mathematics.Interop;
using System.Windows;

namespace Melnotro.Sch.Painter
{
    // This is a geometry item used for drawing a hotspot highlight
    public class HotSpotGeometryItem : GeometryItemBase
    {
        private BrushInfo brush;
        private float xc;
        private float yc;

        public HotSpotGeometryItem(BrushInfo brush, double xc, double yc, IDrawTransform worldTransform)
        {
            this.brush = brush.Transform(worldTransform);

            double x = xc;
            double y = yc;
            worldTransform.ApplyCoordXY(ref x, ref y);

            this.xc = (float)x;
            this.yc = (float)y;
        }

        public override void Draw(I2DGraphics graphics, RawRectangleF drawRect, float zoom)
        {
            // With no brush, Draw does nothing; Dispose, MakeTransparent and ClearCache skip the
            // brush in the same way.
            if (brush != null)
            {
                // The box reaches 3/zoom from the center on each side and each square is 2/zoom
                // wide. At zoom 1 the box is 6 wide, and the squares leave a gap of 2 along each
                // side.
                float size = 3f / zoom;
                float l = xc - size;
                float t = yc - size;
                float r = xc + size;
                float b = yc + size;
                float size2 = 2f / zoom;
                graphics.FillRectangle(brush, l, t, l + size2, t + size2);
                graphics.FillRectangle(brush, l, b - size2, l + size2, b);
                graphics.FillRectangle(brush, r - size2, b - size2, r, b);
                graphics.FillRectangle(brush, r - size2, t, r, t + size2);
            }
        }

        public override void Dispose()
        {
            brush?.Dispose();
        }

        public override void MakeTransparent(byte alpha)
        {
            brush?.MakeTransparent(alpha);
        }

        public override void ClearCache()
        {
            brush?.ClearCache();
        }

        protected override void CalcBounds(ref float x1, ref float y1, ref float x2, ref float y2)
        {
            // Bounds collapse to the center point itself.
            x1 = xc;
            x2 = xc;
            y1 = yc;
            y2 = yc;
        }
    }
}
