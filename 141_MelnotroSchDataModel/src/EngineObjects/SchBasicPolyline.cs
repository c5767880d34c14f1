using System;
using Melnotro.Sch.DataModel.Objects;
using Rt_Schematic;
using rt_basic;

namespace Melnotro.Sch.DataModel.EngineObjects
{
    /// <summary>
    /// A polyline of a sheet (the base of wires, buses and harnesses), with the straight-line
    /// tests the wiring optimizer merges and trims polylines by. Vertices count from 1.
    /// </summary>
    public abstract class SchBasicPolyline : SchPolygon, IBasicPolyline, ISch_BasicPolyline
    {
        protected SchBasicPolyline(SchDataPolygon dataObject)
            : base(dataObject)
        {
        }

        private bool IsStraight => GetState_VerticesCount() == 2;

        public bool IsHorizontalLine() => IsStraight && GetState_Vertex(1).Y == GetState_Vertex(2).Y;

        public bool IsVerticalLine() => IsStraight && GetState_Vertex(1).X == GetState_Vertex(2).X;

        /// <summary>
        /// A polyline whose vertices all stand on one point draws nothing.
        /// </summary>
        public bool IsRedundant()
        {
            int count = GetState_VerticesCount();
            for (int i = 2; i <= count; i++)
            {
                if (!GetState_Vertex(i).Equals(GetState_Vertex(1)))
                {
                    return false;
                }
            }
            return true;
        }

        public bool IsSuitableForOptimization() => IsHorizontalLine() || IsVerticalLine();

        public bool AreCompatibleForOptimization(IBasicPolyline other)
            => other != null
               && other.GetState_ObjectId() == GetState_ObjectId()
               && other.GetState_LineWidth() == GetState_LineWidth()
               && other.GetState_LineStyle() == GetState_LineStyle()
               && other.GetState_Color() == GetState_Color();

        /// <summary>
        /// Orders horizontal segments by their row, then by their left end.
        /// </summary>
        public int CompareSegmentsHorizontal(IBasicPolyline other)
        {
            int result = GetState_Vertex(1).Y.CompareTo(other.GetState_Vertex(1).Y);
            return result != 0 ? result : MinX(this).CompareTo(MinX(other));
        }

        /// <summary>
        /// Orders vertical segments by their column, then by their lower end.
        /// </summary>
        public int CompareSegmentsVertical(IBasicPolyline other)
        {
            int result = GetState_Vertex(1).X.CompareTo(other.GetState_Vertex(1).X);
            return result != 0 ? result : MinY(this).CompareTo(MinY(other));
        }

        private static int MinX(IBasicPolyline p) => Math.Min(p.GetState_Vertex(1).X, p.GetState_Vertex(2).X);
        private static int MaxX(IBasicPolyline p) => Math.Max(p.GetState_Vertex(1).X, p.GetState_Vertex(2).X);
        private static int MinY(IBasicPolyline p) => Math.Min(p.GetState_Vertex(1).Y, p.GetState_Vertex(2).Y);
        private static int MaxY(IBasicPolyline p) => Math.Max(p.GetState_Vertex(1).Y, p.GetState_Vertex(2).Y);

        /// <summary>
        /// The chosen ends meet and both polylines run along the same axis.
        /// </summary>
        public bool ExtremitiesAreColinear(IBasicPolyline p2, int index1, int index2)
            => p2 != null && GetState_Vertex(index1).Equals(p2.GetState_Vertex(index2))
               && ((IsHorizontalLine() && p2.IsHorizontalLine()) || (IsVerticalLine() && p2.IsVerticalLine()));

        public bool HorizontalLinesOverlap(IBasicPolyline l2)
        {
            bool doSwap = false;
            return HorizontalLinesOverlapEx(l2, ref doSwap);
        }

        /// <summary>
        /// Two horizontal segments on one row that share at least a point; doSwap tells whether the
        /// other one starts further left.
        /// </summary>
        public bool HorizontalLinesOverlapEx(IBasicPolyline l2, ref bool doSwap)
        {
            if (l2 == null || !IsHorizontalLine() || !l2.IsHorizontalLine() || GetState_Vertex(1).Y != l2.GetState_Vertex(1).Y)
            {
                return false;
            }
            doSwap = MinX(l2) < MinX(this);
            return MinX(this) <= MaxX(l2) && MinX(l2) <= MaxX(this);
        }

        public bool VerticalLinesOverlap(IBasicPolyline l2)
        {
            bool doSwap = false;
            return VerticalLinesOverlapEx(l2, ref doSwap);
        }

        public bool VerticalLinesOverlapEx(IBasicPolyline l2, ref bool doSwap)
        {
            if (l2 == null || !IsVerticalLine() || !l2.IsVerticalLine() || GetState_Vertex(1).X != l2.GetState_Vertex(1).X)
            {
                return false;
            }
            doSwap = MinY(l2) < MinY(this);
            return MinY(this) <= MaxY(l2) && MinY(l2) <= MaxY(this);
        }

        /// <summary>
        /// The vertex standing on the location (from 1), or 0.
        /// </summary>
        public int IsPointInPolylineVertices(TLocation hitLocation)
        {
            int count = GetState_VerticesCount();
            for (int i = 1; i <= count; i++)
            {
                if (GetState_Vertex(i).Equals(hitLocation))
                {
                    return i;
                }
            }
            return 0;
        }

        /// <summary>
        /// The start vertex (from 1) of the first segment the location lies on, or 0 when it lies
        /// on none; without includingVertices a location on a vertex does not count.
        /// </summary>
        public int IsPointOnPolyline(TLocation hitLocation, bool includingVertices)
        {
            int count = GetState_VerticesCount();
            for (int i = 1; i < count; i++)
            {
                TLocation a = GetState_Vertex(i);
                TLocation b = GetState_Vertex(i + 1);
                if (!includingVertices && (a.Equals(hitLocation) || b.Equals(hitLocation)))
                {
                    continue;
                }
                long cross = (long)(b.X - a.X) * (hitLocation.Y - a.Y) - (long)(b.Y - a.Y) * (hitLocation.X - a.X);
                if (cross == 0
                    && hitLocation.X >= Math.Min(a.X, b.X) && hitLocation.X <= Math.Max(a.X, b.X)
                    && hitLocation.Y >= Math.Min(a.Y, b.Y) && hitLocation.Y <= Math.Max(a.Y, b.Y))
                {
                    return i;
                }
            }
            return 0;
        }

        public void SetPolylineX1(int value) => SetState_Vertex(1, new TLocation { X = value, Y = GetState_Vertex(1).Y });

        public void SetPolylineY1(int value) => SetState_Vertex(1, new TLocation { X = GetState_Vertex(1).X, Y = value });

        public void SetPolylineX2(int value) => SetState_Vertex(2, new TLocation { X = value, Y = GetState_Vertex(2).Y });

        public void SetPolylineY2(int value) => SetState_Vertex(2, new TLocation { X = GetState_Vertex(2).X, Y = value });
    }
}
