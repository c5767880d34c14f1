/*
 * Collects pairs of image rectangles for drawing, stored in two index-aligned lists. Each pair is
 * a source rectangle in bitmap pixels and a destination rectangle in transformed coordinates. Both
 * Add overloads order the corners with Min and Max, so Left ≤ Right and Top ≤ Bottom even when the
 * transform flips an axis. TryGet clips a pair against a target rectangle. It shrinks the source
 * in proportion, so the visible part of the bitmap still maps onto the clipped destination.
 */
using EDP;
using SharpDX.Mathematics.Interop;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows;

namespace Melnotro.GeometryMaker
{
    public class ImageGeometryCoords
    {
        private List<RawRectangleF> sourceList = new List<RawRectangleF>();
        private List<RawRectangleF> destList = new List<RawRectangleF>();

        /// <summary>
        /// The source is always the whole bitmap, from (0, 0) to its width and height; only the
        /// destination corners go through worldTransform.
        /// </summary>
        public void Add(System.Drawing.Size originalSize, double x1, double y1, double x2, double y2, IDrawTransform worldTransform)
        {
            var absx1 = x1;
            var absy1 = y1;
            worldTransform.ApplyCoordXY(ref absx1, ref absy1);

            var abs2 = x2;
            var abs2x2 = y2;
            worldTransform.ApplyCoordXY(ref abs2, ref abs2x2);

            var destRect = new RawRectangleF((float)Math.Min(absx1, abs2), (float)Math.Min(absy1, abs2x2), 
                (float)Math.Max(absx1, abs2), (float)Math.Max(absy1, abs2x2));

            var sourceRect = new RawRectangleF(0, 0, originalSize.Width, originalSize.Height);

            sourceList.Add(sourceRect);
            destList.Add(destRect);
        }

        /// <summary>
        /// Source corners are stored as given, without the transform; only the dest corners are
        /// transformed.
        /// </summary>
        public void Add(RectangleD source, RectangleD dest, IDrawTransform worldTransform)
        {
            var x1 = source.X1;
            var y1 = source.Y1;
            var x2 = source.X2;
            var y2 = source.Y2;

            var rectSource = new RawRectangleF((float)Math.Min(x1, x2), (float)Math.Min(y1, y2), (float)Math.Max(x1, x2), (float)Math.Max(y1, y2));

            x1 = dest.X1;
            y1 = dest.Y1;
            worldTransform.ApplyCoordXY(ref x1, ref y1);
            x2 = dest.X2;
            y2 = dest.Y2;
            worldTransform.ApplyCoordXY(ref x2, ref y2);

            var destRect = new RawRectangleF((float)Math.Min(x1, x2), (float)Math.Min(y1, y2), (float)Math.Max(x1, x2), (float)Math.Max(y1, y2));

            sourceList.Add(rectSource);
            destList.Add(destRect);
        }

        public void Get(int index, out RawRectangleF source, out RawRectangleF dest)
        {
            source = sourceList[index];
            dest = destList[index];
        }

        /// <summary>
        /// Returns false when dest does not intersect target, leaving source and dest set to the
        /// stored pair.
        /// </summary>
        public bool TryGet(int index, RawRectangleF target, out RawRectangleF source, out RawRectangleF dest)
        {
            Get(index, out source, out dest);

            bool isIntesect = RawRectangleFHelper.IsIntersect(target, dest);
            if(isIntesect)
            {
                if(RawRectangleFHelper.IsInclude(target, dest))
                {
                    // A pair that IsInclude reports as inside target is returned unclipped.
                    return true;
                }
                var destClip = RawRectangleFHelper.Intersect(target, dest);
                // Source units per destination unit on each axis; e.g. a source from 0 to 200 over
                // a dest from 0 to 100 gives scaleX 2.
                var scaleX = (source.Right - source.Left) / (dest.Right - dest.Left);
                var scaleY = (source.Top - source.Bottom) / (dest.Top - dest.Bottom);

                // Worked example: with scaleX 2, clipping dest Left from 0 to 25 gives shiftLeft
                // −50. Source Left therefore moves from 0 to 50 while source Right stays at 200.
                var shiftLeft = (dest.Left - destClip.Left) * scaleX;
                var shiftRight = (dest.Right - destClip.Right) * scaleX;
                var shiftTop = (dest.Top - destClip.Top) * scaleY;
                var shiftBottom = (dest.Bottom - destClip.Bottom) * scaleY;

                source = new RawRectangleF(source.Left - shiftLeft, source.Top - shiftTop, source.Right - shiftRight, source.Bottom - shiftBottom);
                dest = destClip;
            }
            
            return isIntesect;
        }

        public int Count { get { return sourceList.Count; } }
    }

    /// <summary>
    /// Rectangle given by two corners in no required order; Add sorts them before use.
    /// </summary>
    public struct RectangleD
    {
        public RectangleD(double x1, double y1, double x2, double y2)
        {
            X1 = x1;
            X2 = x2;
            Y1 = y1;
            Y2 = y2;
        }

        /// <summary>
        /// Takes Left/Top as the first corner and Right/Bottom as the second.
        /// </summary>
        public RectangleD(System.Drawing.Rectangle rect)
        {
            X1 = rect.Left;
            X2 = rect.Right;
            Y1 = rect.Top;
            Y2 = rect.Bottom;
        }

        public double X1;
        public double Y1;
        public double X2;
        public double Y2;
    }
}
