/*
 * Combines three BoundLine intervals into an axis-aligned 3D box that grows as points or other
 * boxes are added, and answers containment and centre-distance queries. Each add or expand call
 * here is forwarded per axis to the matching BoundLine, so updates made through these methods
 * reach all three axes together. Inited looks only at the X axis, which matches the other axes as
 * long as changes go through these methods rather than through a single exposed Dimension.
 */
using System.Collections.Generic;

namespace PDNAnalyzer.Contracts.DataModel
{
    public class BoundingBox
    {
        public BoundLine DimensionX { get; }
        public BoundLine DimensionY { get; }
        public BoundLine DimensionZ { get; }

        public double Width => DimensionX.Size;
        public double Height => DimensionY.Size;
        public double Depth => DimensionZ.Size;
        public bool Inited => DimensionX.Inited;

        public BoundingBox()
        {
            DimensionX = new BoundLine();
            DimensionY = new BoundLine();
            DimensionZ = new BoundLine();
        }

        public BoundingBox(BoundingBox copyFrom)
        {
            // Each axis is copied into a new BoundLine, so later changes to either box don't
            // affect the other.
            DimensionX = new BoundLine(copyFrom.DimensionX);
            DimensionY = new BoundLine(copyFrom.DimensionY);
            DimensionZ = new BoundLine(copyFrom.DimensionZ);
        }

        public BoundingBox(BoundLine dimensionX, BoundLine dimensionY, BoundLine dimensionZ)
        {
            // The given BoundLine objects are stored by reference, so the caller and this box
            // share them and see each other's changes.
            this.DimensionX = dimensionX;
            this.DimensionY = dimensionY;
            this.DimensionZ = dimensionZ;
        }

        public void AddPoint(double x, double y, double z)
        {
            DimensionX.AddPoint(x);
            DimensionY.AddPoint(y);
            DimensionZ.AddPoint(z);
        }

        public void AddPoint(IList<double> point)
        {
            // The list must hold at least three values, and only indices 0, 1 and 2 are read, as
            // x, y and z.
            AddPoint(point[0], point[1], point[2]);
        }

        public void AddBoundBox(BoundingBox box)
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

        /// <summary>
        ///     Expands the range that is defined by this class.
        /// </summary>
        /// <param name="expandBy">How much to expand the range.</param>
        public void Expand(double expandBy)
        {
            DimensionX.Expand(expandBy);
            DimensionY.Expand(expandBy);
            DimensionZ.Expand(expandBy);
        }

        /// <summary>
        /// Each axis is tested with the tolerance added to both ends, e.g. an X range [0,10] with
        /// tolerance 0.5 accepts x from -0.5 to 10.5. The first failing axis returns false.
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
        ///     Returns squared distance between center and point (x, y). It should be faster than exact distance calculation.
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <returns></returns>
        public double DistanceSqrFromCenter(double x, double y)
        {
            // Only X and Y take part; Z is ignored, and an uninitialized box reports 0. Example: X
            // [0,4] and Y [0,2] give centre (2,1), so point (5,5) yields 9 + 16 = 25.
            if (!Inited)
            {
                return 0.0;
            }

            var a = DimensionX.Center - x;
            var b = DimensionY.Center - y;
            return a * a + b * b;
        }
    }
}
