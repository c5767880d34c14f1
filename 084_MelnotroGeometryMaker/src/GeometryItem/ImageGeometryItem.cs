/*
 * Draws a bitmap into one or more destination rectangles held by ImageGeometryCoords, optionally
 * rotated and faded. The first constructor maps the corner points through the world transform and
 * takes its rotation from it; the second takes ready-made coordinates and leaves rotation at zero.
 * For each source and destination pair that the coordinates yield for the draw rectangle, Draw
 * either draws directly or pushes a rotation around the destination's top-left corner.
 */
using System;
using SharpDX.Mathematics.Interop;
using System.Drawing;
using SharpDX;
using System.Windows.Media;
using System.Windows;
using Matrix = System.Windows.Media.Matrix;

namespace Melnotro.GeometryMaker.GeometryItem
{
    public class ImageGeometryItem : GeometryItemBase
    {
        private readonly double rotation;
        /// <summary>
        /// When true, Dispose also disposes the bitmap; otherwise the caller keeps ownership of it.
        /// </summary>
        private readonly bool ownImage;
        private readonly ImageGeometryCoords coords;
        private Image bitmap;
        private IDisposable cacheItem;
        private float alpha;

        public ImageGeometryItem(Image bitmap, double x1, double y1, double x2, double y2, double alpha,
            IDrawTransform worldTransform, bool ownImage)
        {
            this.bitmap = bitmap;
            coords = new ImageGeometryCoords();
            coords.Add(bitmap.Size, x1, y1, x2, y2, worldTransform);
            // rotation starts at zero, so the value written here comes entirely from the world
            // transform.
            worldTransform.ApplyRotation(ref this.rotation);
            this.alpha = (float) alpha;
            this.ownImage = ownImage;
        }

        public ImageGeometryItem(Bitmap bitmap, ImageGeometryCoords coords, double alpha, bool ownImage)
        {
            this.bitmap = bitmap;
            this.coords = coords;
            this.alpha = (float) alpha;
            this.ownImage = ownImage;
        }

        /// <summary>
        /// Maps dest through the inverse of original and returns the axis-aligned box around the
        /// result; a matrix without an inverse returns dest unchanged.
        /// </summary>
        private RawRectangleF TransformInverse(System.Numerics.Matrix3x2 original, RawRectangleF dest)
        {
            Matrix m = new Matrix(
                original.M11,
                original.M12,
                original.M21,
                original.M22,
                original.M31,
                original.M32);
            if (!m.HasInverse)
            {
                return dest;
            }
            m.Invert();
            var res = new System.Windows.Media.MatrixTransform(m).TransformBounds(new System.Windows.Rect(new System.Windows.Point(dest.Left, dest.Top),
                new System.Windows.Point(dest.Right, dest.Bottom)));
            return new RawRectangleF((float) res.Left, (float) res.Top, (float) res.Right, (float) res.Bottom);
        }

        public override void Draw(I2DGraphics graphics, RawRectangleF drawRect, float zoom)
        {
            for (int i = 0; i < coords.Count; i++)
            {
                if (coords.TryGet(i, drawRect, out RawRectangleF source, out RawRectangleF dest))
                {
                    // Rotations under 0.01 degrees take the plain path with no transform push.
                    if (Math.Abs(rotation) < 0.01)
                    {
                        graphics.DrawImage(bitmap, source, dest, alpha, ref cacheItem);
                    }
                    else
                    {
                        // Degrees become radians here: a rotation of 90 gives 90 / 180 * π = π/2.
                        // The center is dest's top-left corner, which the rotation leaves in
                        // place.
                        var matrix = System.Numerics.Matrix3x2.CreateRotation((float) rotation / 180 * (float) Math.PI,
                            new System.Numerics.Vector2(dest.Left, dest.Top));
                        // dest becomes the bounding box of its inverse-rotated corners, so the
                        // rectangle drawn under the pushed rotation is expressed in unrotated
                        // coordinates.
                        dest = TransformInverse(matrix, dest);
                        {
                            using (graphics.PushTransform(matrix))
                            {
                                graphics.DrawImage(bitmap, source, dest, alpha, ref cacheItem);
                            }
                        }
                    }
                }
            }
        }

        public override void Dispose()
        {
            ClearCache();
            // Only an owned bitmap is disposed; the reference is dropped in both cases.
            if (ownImage)
            {
                bitmap.Dispose();
            }
            bitmap = null;
        }

        public override void MakeTransparent(byte alpha)
        {
            // Only lowers the alpha, so repeated calls never make an item more opaque. A byte
            // value such as 128 is scaled to the 0..1 range before it is compared with the float alpha.
            this.alpha = Math.Min(this.alpha, alpha / 255f);
        }

        public override void ClearCache()
        {
            cacheItem?.Dispose();
            cacheItem = null;
        }

        protected override void CalcBounds(ref float x1, ref float y1, ref float x2, ref float y2)
        {
            // Bounds come from the second rectangle each Get returns, unioned over all entries;
            // the first out value is not used.
            coords.Get(0, out RawRectangleF dest, out RawRectangleF bounds);
            for (int i = 1; i < coords.Count; i++)
            {
                coords.Get(i, out dest, out RawRectangleF destOther);
                bounds = RawRectangleFHelper.Union(bounds, destOther);
            }
            x1 = bounds.Left;
            x2 = bounds.Right;
            y1 = bounds.Top;
            y2 = bounds.Bottom;
        }
    }
}
