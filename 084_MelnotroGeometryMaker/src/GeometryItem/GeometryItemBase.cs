/*
 * Base for drawable geometry items: subclasses supply bounds, drawing, transparency and cache
 * release, while the base caches the bounds and provides a rectangular hit test that subclasses
 * narrow further.
 */
using System;
using SharpDX;
using SharpDX.Mathematics.Interop;

namespace Melnotro.GeometryMaker.GeometryItem
{
    public abstract class GeometryItemBase : IDisposable
    {
        /// <summary>
        /// Filled by GetBounds on first use; it is private and never reset here, so it keeps the
        /// first computed rectangle for the item's lifetime.
        /// </summary>
        private RawRectangleF? bounds = null;

        public RawRectangleF? Clip { get; set; }

        public RawRectangleF GetBounds()
        {
            if (!bounds.HasValue)
            {
                RawRectangleF rect = new RawRectangleF(0, 0, 0, 0);
                // The local rect's fields are passed by ref, so the subclass writes the four edges
                // straight into it.
                CalcBounds(ref rect.Left, ref rect.Top, ref rect.Right, ref rect.Bottom);
                bounds = rect;
            }
            return bounds.Value;
        }

        /// <summary>
        /// Subclasses can widen the box used for hitting, for example by a stroke width, without
        /// changing GetBounds.
        /// </summary>
        protected virtual RawRectangleF HitTestBounds()
        {
            return GetBounds();
        }

        public virtual bool HitTest(RawVector2 point)
        {
            RawRectangleF bounds = HitTestBounds();
            // Min and Max let the test work even when Left exceeds Right or Top exceeds Bottom;
            // points exactly on an edge count as inside.
            var minX = Math.Min(bounds.Left, bounds.Right);
            if (point.X < minX)
            {
                return false;
            }
            var maxX = Math.Max(bounds.Left, bounds.Right);
            if (point.X > maxX)
            {
                return false;
            }
            var minY = Math.Min(bounds.Top, bounds.Bottom);
            if (point.Y < minY)
            {
                return false;
            }
            var maxY = Math.Max(bounds.Top, bounds.Bottom);            
            if (point.Y > maxY)
            {
                return false;
            }            
            return true;
        }

        protected abstract void CalcBounds(ref float x1, ref float y1, ref float x2, ref float y2);
        public abstract void Draw(I2DGraphics graphics, RawRectangleF drawRect, float zoom);
        public abstract void Dispose();
        public abstract void ClearCache();
        public abstract void MakeTransparent(byte alpha);
    }
}
