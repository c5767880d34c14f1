/*
 * Keeps an axis-aligned 3D bounding box as three independent BoundLine ranges, one per axis.
 * Points, point lists and other boxes widen each axis through the matching BoundLine call. The
 * result can be padded, tested against points, measured from its XY centre, or turned into an
 * integer display rectangle. The box counts as empty until the first point or box is added, and
 * the checks below depend on that state.
 */
#region Using directives

using System;
using System.Collections.Generic;

#endregion

namespace PDNAnalyzer.Data.Common
{
    public class BoundBox
    {
        public BoundLine DimensionX { get; private set; }

        public BoundLine DimensionY { get; private set; }

        public BoundLine DimensionZ { get; private set; }

        public double Width { get { return DimensionX.Size; } }
        public double Height { get { return DimensionY.Size; } }
        public double Depth { get { return DimensionZ.Size; } }

        /// <summary>
        /// Only the X axis is checked. Every BoundBox method updates all three axes together, so
        /// they become initialised at the same moment. This holds only while nobody changes an axis
        /// directly through the public BoundLine methods.
        /// </summary>
        public bool Inited { get { return DimensionX.Inited; } }

        #region Constructor

        public BoundBox()
        {
            DimensionX = new BoundLine();
            DimensionY = new BoundLine();
            DimensionZ = new BoundLine();
        }

        /// <summary>
        /// Each axis is rebuilt with the BoundLine copy constructor, so widening the copy later
        /// leaves the source box unchanged.
        /// </summary>
        public BoundBox(BoundBox copyFrom)
        {
            DimensionX = new BoundLine(copyFrom.DimensionX);
            DimensionY = new BoundLine(copyFrom.DimensionY);
            DimensionZ = new BoundLine(copyFrom.DimensionZ);
        }

        #endregion

        #region Points manipulators

        public void AddPoint(double x, double y, double z)
        {
            DimensionX.AddPoint(x);
            DimensionY.AddPoint(y);
            DimensionZ.AddPoint(z);
        }

        /// <summary>
        /// The list must hold at least three values, read as X, Y and Z. Any extra values are
        /// ignored.
        /// </summary>
        public void AddPoint(IList<double> point)
        {
            AddPoint(point[0], point[1], point[2]);
        }

        /// <summary>
        /// Each axis is merged on its own. An empty axis in this box simply takes the other box's
        /// range.
        /// </summary>
        public void AddBoundBox(BoundBox box)
        {
            DimensionX.AddBoundLine(box.DimensionX);
            DimensionY.AddBoundLine(box.DimensionY);
            DimensionZ.AddBoundLine(box.DimensionZ);
        }

        public void AddPoints(IList<IList<double>> points)
        {
            foreach (var point in points)
            {
                AddPoint(point);
            }
        }

        public void AddPoints(IList<Vector3D> points)
        {
            foreach (var point in points)
            {
                AddPoint(point.X, point.Y, point.Z);
            }
        }

        #endregion

        #region Bounding box manipulation

        /// <summary>
        /// Moves each side outwards by expandBy on every axis. A box 0..10 expanded by 2 becomes
        /// -2..12, so each size grows by twice the amount.
        /// </summary>
        public void Expand(double expandBy)
        {
            DimensionX.Expand(expandBy);
            DimensionY.Expand(expandBy);
            DimensionZ.Expand(expandBy);
        }

        /// <summary>
        /// Maps X and Y into board coordinates (value × scale + per-axis offset, then mils to
        /// coord). It then pads each side by a fraction of the size, and optionally clamps the
        /// result to the outer limits. Z is not used.
        /// </summary>
        public IntPointBoundRect ToDisplayRect(PCB.CoordRect externalLimits, double scale, double offset, double xoffset, double yoffset)
        {
            int minX = EDP.Utils.MilsToCoord(DimensionX.Min * scale + xoffset);
            int maxX = EDP.Utils.MilsToCoord(DimensionX.Max * scale + xoffset);
            int minY = EDP.Utils.MilsToCoord(DimensionY.Min * scale + yoffset);
            int maxY = EDP.Utils.MilsToCoord(DimensionY.Max * scale + yoffset);

            int sizeX = maxX - minX;
            int sizeY = maxY - minY;

            // offset is a fraction of the size. With a width of 1000 coords and offset 0.1, each
            // side moves out by 100. The int cast truncates toward zero.
            minX = minX - (int)(sizeX * offset);
            maxX = maxX + (int)(sizeX * offset);
            minY = minY - (int)(sizeY * offset);
            maxY = maxY + (int)(sizeY * offset);

            // A null limit leaves the padded rectangle unclamped. Otherwise every side is pulled
            // inside Left/Right/Bottom/Top.
            if (externalLimits != null)
            {
                minX = System.Math.Max(minX, externalLimits.Left);
                maxX = System.Math.Min(maxX, externalLimits.Right);
                minY = System.Math.Max(minY, externalLimits.Bottom);
                maxY = System.Math.Min(maxY, externalLimits.Top);
            }

            return new IntPointBoundRect(minX, minY, maxX, maxY);
        }

        #endregion

        #region Checking methods

        /// <summary>
        /// The tolerance widens every axis on both ends, so a point 0.5 outside a face still
        /// matches with tolerance 0.5. An empty box never matches.
        /// </summary>
        public bool IsPointInRange(double x, double y, double z, double tolerance)
        {
            if (!Inited)
            {
                return false;
            }

            if (!DimensionX.IsPointInRange(x, tolerance))
            {
                return false;
            }

            if (!DimensionY.IsPointInRange(y, tolerance))
            {
                return false;
            }

            if (!DimensionZ.IsPointInRange(z, tolerance))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Only X and Y are used, and the result is the squared distance with no square root. For
        /// centre (5,5) and point (8,9), that gives 9 + 16 = 25. An empty box returns 0.
        /// </summary>
        public double DistanceSqrFromCenter(double x, double y)
        {
            if (!Inited)
            {
                return 0;
            }

            double distanceSqrX = DimensionX.Center - x;
            double distanceSqrY = DimensionY.Center - y;
            return distanceSqrX * distanceSqrX + distanceSqrY * distanceSqrY;
        }
        #endregion
    }
}
