using Melnotro.EDA.SchematicModel.Interfaces;
using Melnotro.Sch.Base.Geometry;
using Melnotro.Sch.Base.Layers;
using Melnotro.Sch.Base.SpatialIndex;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.Extensions;
using Melnotro.Sch.Interfaces;
using Melnotro.Sch.Layer2Base.Commands;
using Melnotro.Sch.Layer2Base.DataAccess;
using Melnotro.Sch.Layer2Base.Design;

namespace Melnotro.Sch.Core.Utils
{
    /// <summary>
    /// Utility class for command functionality.
    /// </summary>
    public static class CommandUtils
    {
        /// <summary>
        /// Rotates a point around a specified center point.
        /// </summary>
        /// <param name="centerPoint">The center point to rotate about.</param>
        /// <param name="rotation">the rotation, by 1/4 of circle unit.</param>
        /// <param name="point">The point to rotate.</param>
        public static Point RotatePoint(Point centerPoint, Rt_Schematic.TRotationBy90 rotation, Point point)
        {
            // Zero rotation returns the point unchanged, skipping the shift to the origin and
            // back.
            if (rotation == Rt_Schematic.TRotationBy90.eRotate0)
                return point;

            // Shifts to the origin, rotates there, then shifts back, so the center stays fixed.
            Point relativePointLocation = RotatePoint(rotation, new Point(point.X - centerPoint.X, point.Y - centerPoint.Y));
            return new Point(relativePointLocation.X + centerPoint.X, relativePointLocation.Y + centerPoint.Y);
        }

        /// <summary>
        /// Rotates a point around the origin (x=0, y=0).
        /// </summary>
        /// <param name="rotation">the rotation, by 1/4 of circle unit.</param>
        /// <param name="point">The point to rotate.</param>
        private static Point RotatePoint(Rt_Schematic.TRotationBy90 rotation, Point point)
        {
            int x = point.X;
            int y = point.Y;

            switch (rotation)
            {
                // Counter-clockwise quarter turn: (x, y) becomes (-y, x), e.g. (2, 1) to (-1, 2).
                case Rt_Schematic.TRotationBy90.eRotate90:
                    int xTemp = x;
                    x = -y;
                    y = xTemp;
                    break;

                case Rt_Schematic.TRotationBy90.eRotate180:
                    x *= -1;
                    y *= -1;
                    break;

                // Clockwise quarter turn: (x, y) becomes (y, -x), e.g. (2, 1) to (1, -2).
                case Rt_Schematic.TRotationBy90.eRotate270:
                    int yTemp = x;
                    x = y;
                    y = -yTemp;
                    break;
            }

            return new Point(x, y);
        }

        /// <summary>
        /// Mirrors a point around an origin.
        /// </summary>
        /// <param name="origin">The origin.</param>
        /// <param name="point">The point to mirror.</param>
        public static Point MirrorCoords(Point origin, Point point)
        {
            // Only X is reflected about a vertical line through origin; Y is kept. Example: origin
            // X 10, point X 13 gives 7.
            int x = origin.X - (point.X - origin.X);
            int y = point.Y;
            return new Point(x, y);
        }

        /// <summary>
        /// Merge two rotations.  A rotation B after sheet A, or vice versa.
        /// </summary>
        /// <param name="orientation">
        /// A; the sheet's orientation.
        /// </param>
        /// <param name="rotation">
        /// B; the sheet's local rotation.
        /// </param>
        /// <param name="mirror">
        /// A indicates whether mirrored.
        /// </param>
        /// <returns>
        /// Identical to a single rotation R = A*B or R = B*A.
        /// </returns>
        public static Rt_Schematic.TRotationBy90 MergeRotations(
            Rt_Schematic.TRotationBy90 orientation,
            Rt_Schematic.TRotationBy90 rotation,
            bool mirror)
        {
            // Adding 4 before masking with 3 keeps the result in 0..3 when the difference is
            // negative. Example: mirrored, orientation 1, rotation 3 gives (1-3+4)&3 = 2.
            return (Rt_Schematic.TRotationBy90)((mirror 
                ? ((int)orientation - (int)rotation)
                : ((int)orientation + (int)rotation)) + 4
            & 3);
        }

        /// <summary>
        /// Find the rotation difference T = A^-1 * B.
        /// </summary>
        /// <param name="rotFrom">
        /// A; the start rotation.
        /// </param>
        /// <param name="rotTo">
        /// B; the target rotation 
        /// </param>
        /// <param name="mirror">
        /// A indicates whether mirrored.
        /// </param>
        /// <returns>
        /// Identical to a single rotation R = A^-1 * B | A * B^-1
        /// </returns>
        public static Rt_Schematic.TRotationBy90 RotationDifference(
            Rt_Schematic.TRotationBy90 rotFrom,
            Rt_Schematic.TRotationBy90 rotTo,
            bool mirror)
        {
            // The added 4 keeps t non-negative before the mask. Example: from 3 to 1 gives 4+1-3 =
            // 2.
            int t = 4 + (int)rotTo - (int)rotFrom;

            t &= 3; // mod 4

            // Under a mirror, quarter turns swap direction, so 1 becomes 3 and 3 becomes 1; 0 and
            // 2 are unchanged.
            if (mirror && (t & 1) != 0)
                t = 4 - t;

            return (Rt_Schematic.TRotationBy90)(t & 3);
        }

        /// <summary>
        /// Mirror an orientation. 
        /// </summary>
        /// <param name="orientation"></param>
        /// <returns></returns>
        public static Rt_Schematic.TRotationBy90 MirrorOrientation(Rt_Schematic.TRotationBy90 orientation)
        {
            // Only 0 and 180 swap; 90 and 270 come back as they are.
            return orientation switch
            {
                Rt_Schematic.TRotationBy90.eRotate0 => Rt_Schematic.TRotationBy90.eRotate180,
                Rt_Schematic.TRotationBy90.eRotate180 => Rt_Schematic.TRotationBy90.eRotate0,
                _ => orientation
            };
        }
    }
}
