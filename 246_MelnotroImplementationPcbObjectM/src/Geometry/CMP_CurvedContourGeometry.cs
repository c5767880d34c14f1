/*
 * Represents a contour built from an ordered list of segment geometries with a hole flag, and
 * serves as the contour type of CMP_CurvedPolygonGeometry. Its bounding box is the union of the
 * segments' own boxes. Closure is judged by whether the last segment ends where the first begins.
 * Setting closure either adds a bridging segment or removes the last one.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using TeldeZa.Helpers;
using Melnotro.Implementation.PcbObjectModel.Lists;
using RT_Comparison.Interfaces;

namespace Melnotro.Implementation.PcbObjectModel.Geometry
{
    [SuppressMessage("ReSharper", "InconsistentNaming"), SuppressMessage("ReSharper", "IdentifierTypo")]
    internal class CMP_CurvedContourGeometry : CMP_Geometry, ICMP_CurvedContourGeometry
    {
        public override string GeometryKind => "CurvedContour";

        public ICMP_SegmentGeometryList Segments { get; } = new CMP_SegmentGeometryList();

        public bool IsHole { get; set; }


        protected override string GetDescriptionInternal()
        {
            string s = IsHole ? "Hole" : "Outer";

            return $"{GeometryKind} Segments:{Segments.GetCount()} ({s})";
        }


        [return: MarshalAs(UnmanagedType.I1)]
        public bool GetIsHole() => IsHole;

        public void SetIsHole([MarshalAs(UnmanagedType.I1)] bool argValue)
        {
            IsHole = argValue;
        }

        [return: MarshalAs(UnmanagedType.Interface)]
        public ICMP_SegmentGeometryList GetSegments() => Segments;

        public override TCMP_Rect GetBoundingRect()
        {
            TCMP_Rect result = MathHelper.GetEmptyRect();

            for (int i = 0; i < Segments.GetCount(); i++)
            {
                // Each segment's own box is used, and the union is then widened by this contour's
                // half line width.
                MathHelper.Add(ref result, Segments.Get(i).GetBoundingRect());
            }

            return MathHelper.Expand(result, LineWidth * 0.5);
        }

        [return: MarshalAs(UnmanagedType.I1)]
        public bool GetIsClosed()
        {
            int count = Segments.GetCount();

            // A list with fewer than three segments is never closed, and SetIsClosed leaves such
            // lists untouched.
            if (count < 3)
            {
                return false;
            }

            return MathHelper.Equal(Segments.Get(count - 1).GetEndPoint(), Segments.Get(0).GetStartPoint(), double.Epsilon);
        }

        public void SetIsClosed([MarshalAs(UnmanagedType.I1)] bool argValue)
        {
            int count = Segments.GetCount();

            if (count < 3)
            {
                return;
            }

            if (argValue)
            {
                if (!GetIsClosed())
                {
                    ICMP_SegmentGeometry first = Segments.Get(0);
                    ICMP_SegmentGeometry last = Segments.Get(count - 1);
                    // The list creates the new segment. Its start is set to the last segment's end
                    // and its end to the first segment's start, which bridges the gap.
                    ICMP_SegmentGeometry segment = Segments.AddSegment();

                    segment.SetStartPoint(last.GetEndPoint());
                    segment.SetEndPoint(first.GetStartPoint());
                }
            }
            else
            {
                // Opening deletes the segment at the last index whenever the ends meet, whether or
                // not an earlier close added that segment.
                if (GetIsClosed())
                {
                    Segments.Delete(count - 1);
                }
            }
        }
    }
}
