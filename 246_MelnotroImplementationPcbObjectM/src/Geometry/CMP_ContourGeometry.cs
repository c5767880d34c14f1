/*
 * Holds a straight-edged contour as an ordered point list with a hole flag, and serves as the
 * contour type of CMP_PolygonGeometry. Closure is not a stored flag. It is read from whether the
 * last point matches the first, and setting it appends or removes that repeated point.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using TeldeZa.Helpers;
using Melnotro.Implementation.PcbObjectModel.Lists;
using RT_Comparison.Interfaces;

namespace Melnotro.Implementation.PcbObjectModel.Geometry
{
    [SuppressMessage("ReSharper", "InconsistentNaming"), SuppressMessage("ReSharper", "IdentifierTypo")]
    internal class CMP_ContourGeometry : CMP_Geometry, ICMP_ContourGeometry
    {
        public override string GeometryKind => "Contour";

        /// <summary>
        /// Created once per contour and never replaced, so callers that fetch it through GetPoints
        /// edit this contour's points directly.
        /// </summary>
        public ICMP_PointList Points { get; } = new CMP_PointList();

        public bool IsHole { get; set; }


        protected override string GetDescriptionInternal()
        {
            string s = IsHole ? "Hole" : "Outer";

            return $"{GeometryKind} Points:{Points.GetCount()} ({s})";
        }


        [return: MarshalAs(UnmanagedType.I1)]
        public bool GetIsHole() => IsHole;

        [return: MarshalAs(UnmanagedType.Interface)]
        public ICMP_PointList GetPoints() => Points;

        public void SetIsHole([MarshalAs(UnmanagedType.I1)] bool argValue)
        {
            IsHole = argValue;
        }

        /// <summary>
        /// Unions all points and widens the result by half the line width; with no points,
        /// MathHelper's empty rect goes to Expand unchanged.
        /// </summary>
        public override TCMP_Rect GetBoundingRect()
        {
            TCMP_Rect result = MathHelper.GetEmptyRect();

            for (int i = 0; i < Points.GetCount(); i++)
            {
                MathHelper.Add(ref result, Points.Get(i));
            }

            return MathHelper.Expand(result, LineWidth * 0.5);
        }

        [return: MarshalAs(UnmanagedType.I1)]
        public bool GetIsClosed()
        {
            int count = Points.GetCount();

            // A contour with fewer than three points never counts as closed, and SetIsClosed
            // ignores such contours too.
            if (count < 3)
            {
                return false;
            }

            return MathHelper.Equal(Points.Get(count - 1), Points.Get(0), double.Epsilon);
        }

        public void SetIsClosed([MarshalAs(UnmanagedType.I1)] bool argValue)
        {
            int count = Points.GetCount();

            if (count < 3)
            {
                return;
            }

            // Closing A,B,C appends a copy of A, giving A,B,C,A with four points. Opening removes
            // the last point only when it matches the first.
            if (argValue)
            {
                if (!GetIsClosed())
                {
                    Points.Add(Points.Get(0));
                }
            }
            else
            {
                if (GetIsClosed())
                {
                    Points.Delete(count - 1);
                }
            }
        }
    }
}
