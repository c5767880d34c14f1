/*
 * Turns PCB geometry into SHA-256 fingerprint strings for tracks, arcs, regions, polygons,
 * contours, board outlines with cutouts, split and bending lines, component-body snap points and
 * whole nets. Integer coordinates are converted to mils and rounded, other floating values are
 * rounded to 4 places, and angles are rounded to 0.1 degree and normalized. This way small numeric
 * noise does not change a hash. For point- and segment-based shapes the text parts are sorted
 * before joining, so vertex order does not matter; line and snap lists keep their order. Composite
 * hashes are built from the hashes of their parts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TeldeZa.Contracts;
using TeldeZa.Helpers;

namespace TeldeZa.Pcb.Helpers
{
    public static class GeometryHasher
    {
        // Neglect tiny shifts
        private static string GetCoordStr(int value) => MathHelper
            .ToStringInvariant(Math.Round(
                MathHelper.CoordToMil(value),
                Math.Max(0, DiffHelper.DecimalDigits(LengthUnit.Mils) - 1)));

        /// <summary>
        /// Floating values are rounded to 4 decimals with no unit conversion.
        /// </summary>
        private static string GetCoordStr(double value) => MathHelper
            .ToStringInvariant(Math.Round(
                value,
                4)); // CoordToMetric can return values such 0.000123456789, Math.Round adjusts to 1.23E-05 and then number has only 3 digits

        /// <summary>
        /// Rounding comes before normalization, so values within 0.05 degree of each other give the
        /// same text.
        /// </summary>
        private static string GetAngleStr(double value) => MathHelper
            .ToStringInvariant(MathHelper.NormalizeAngleDeg(
                Math.Round(
                    value,
                    1))); // Angles can be specified with a max 0.1 deg precision

        public static string GetSHA256Hash(string s)
        {
            // Null or empty input returns null, so an outline with no split lines, for example,
            // hashes to null.
            if (string.IsNullOrEmpty(s)) return null;
            using var sha256 = System.Security.Cryptography.SHA256.Create();
            byte[] bytes = System.Text.Encoding.UTF8.GetBytes(s);
            byte[] hash = sha256.ComputeHash(bytes);
            // BitConverter.ToString writes the hash as uppercase hex byte pairs joined by hyphens,
            // e.g. "1A-2B-…".
            return BitConverter.ToString(hash);
        }

        #region Geometry

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        public static string GetGeometryStr(this RT_PCB.TPolySegment segm)
        {
            var result = new System.Text.StringBuilder();
            // The vertex is always included; the arc centre is added only for arc segments.
            result.Append(GetCoordStr(segm.vx));
            result.Append(GetCoordStr(segm.vy));
            if (segm.Kind == RT_PCB.TPolySegmentType.ePolySegmentArc)
            {
                result.Append(GetCoordStr(segm.cx));
                result.Append(GetCoordStr(segm.cy));
            }
            return result.ToString();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        public static string GetGeometryStr(this RT_PCB.IPCB_Contour contour)
        {
            var result = new List<string>();
            // currently, (arc) contour segments are not supported! "Not exposed in EDP yet"
            int count = contour.GetState_Count();
            // Only point coordinates are read; each X and Y is its own list entry before sorting.
            for (int j = 0; j < count; j++)
            {
                result.Add(GetCoordStr(contour.GetState_PointX(j)));
                result.Add(GetCoordStr(contour.GetState_PointY(j)));
            }
            result.Sort();
            return GetSHA256Hash(string.Join(null, result));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        public static string GetGeometryHash(this RT_PCB.IPCB_Region obj)
        {
            var result = new List<string>();
            // The region is read through its IPCB_RegionShape interface to get the outline
            // segments.
            var shape = obj as RT_PCB.IPCB_RegionShape;
            int count = shape.GetState_ShapeSegmentCount();
            for (int i = 0; i < count; i++)
            {
                var segm = shape.GetState_ShapeSegment(i);
                result.Add(GetGeometryStr(segm));
            }
            // Hole points go into the same list as the outline segments, so they are sorted
            // together with them.
            int holeCount = obj.GetHoleCount();
            for (int j = 0; j < holeCount; j++)
            {
                var holeContour = obj.GetHole(j);
                count = holeContour.GetState_Count();
                for (int i = 0; i < count; i++)
                {
                    result.Add(GetCoordStr(holeContour.GetState_PointX(i)));
                    result.Add(GetCoordStr(holeContour.GetState_PointY(i)));
                }
            }
            result.Sort();
            return GetSHA256Hash(string.Join(null, result));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        public static string GetGeometryHash(this RT_PCB.IPCB_Polygon obj)
        {
            var result = new List<string>();
            int count = obj.GetState_PointCount();
            for (int i = 0; i < count; i++)
            {
                var segm = obj.GetState_Segments(i);
                result.Add(GetGeometryStr(segm));
            }
            result.Sort();
            return GetSHA256Hash(string.Join(null, result));
        }

        public static string GetGeometryHash(this RT_PCB.IPCB_GeometricPolygon obj)
        {
            var result = new List<string>();
            int count = obj.GetState_Count();
            for (int i = 0; i < count; i++)
            {
                result.Add(GetGeometryStr(obj.GetState_Contour(i)));
                // The hole flag, as "True" or "False", is sorted along with the contour hashes.
                result.Add(obj.GetState_IsHole(i).ToString());
            }
            result.Sort();
            return GetSHA256Hash(string.Join(null, result));
        }

        public static string GetGeometryHash(this RT_PCB.IPCB_BoardOutline obj)
        {
            var result = new List<string>();
            // The outline is hashed as a polygon, then combined with the hash of each board cutout
            // region.
            result.Add(GetGeometryHash((RT_PCB.IPCB_Polygon)obj));
            var regions = EdpHelper.GetBoardCutoutRegions(obj.GetState_Board());
            foreach (var region in regions)
            {
                result.Add(GetGeometryHash(region));
            }
            result.Sort();
            return GetSHA256Hash(string.Join(null, result));
        }

        public static string GetSplitLinesGeometryHash(this RT_PCB.IPCB_BoardOutline obj)
        {
            var insideString = new System.Text.StringBuilder();
            // Split lines keep their order, so listing the same lines in another order changes the
            // hash.
            for (int i = 0; i < obj.GetState_SplitLineCount(); i++)
            {
                var splitLine = obj.GetState_SplitLine(i);
                insideString.Append(GetCoordStr(splitLine.GetState_FromPoint().x));
                insideString.Append(GetCoordStr(splitLine.GetState_FromPoint().y));
                insideString.Append(GetCoordStr(splitLine.GetState_ToPoint().x));
                insideString.Append(GetCoordStr(splitLine.GetState_ToPoint().y));
            }
            return GetSHA256Hash(insideString.ToString());
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        public static string GetSnapPointsHash(this RT_PCB.IPCB_ComponentBody obj)
        {
            var insideString = new System.Text.StringBuilder();
            // Skip the first snap point - object location, this is already a property of a component body, and it may have negative offset from a picked point
            for (int i = 1; i < obj.GetState_SnapCount(); i++)
            {
                RT_PCB.TCoordPoint3D snapPoint = obj.GetState_SnapPoint(i);
                insideString.Append(GetCoordStr(snapPoint.x));
                insideString.Append(GetCoordStr(snapPoint.y));
                insideString.Append(GetCoordStr(snapPoint.z));
            }
            // With one snap point or none, the string is empty and the result is null.
            return GetSHA256Hash(insideString.ToString());
        }

        public static string GetBendingLinesGeometryHash(this RT_PCB.IPCB_BoardOutline obj)
        {
            var insideString = new System.Text.StringBuilder();
            for (int i = 0; i < obj.GetState_BendingLinesCount(); i++)
            {
                var bendingLine = obj.GetState_BendingLine(i);
                insideString.Append(GetCoordStr(bendingLine.GetState_FromPoint().x));
                insideString.Append(GetCoordStr(bendingLine.GetState_FromPoint().y));
                insideString.Append(GetCoordStr(bendingLine.GetState_ToPoint().x));
                insideString.Append(GetCoordStr(bendingLine.GetState_ToPoint().y));
                insideString.Append(GetAngleStr(bendingLine.GetState_Angle()));
                insideString.Append(GetCoordStr(bendingLine.GetState_Radius()));
                // The fold index is appended as-is, without rounding.
                insideString.Append(bendingLine.GetState_FoldIndex());
            }
            return GetSHA256Hash(insideString.ToString());
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        public static string GetGeometryHash(this RT_PCB.IPCB_Track obj)
        {
            var stringBuilder = new System.Text.StringBuilder(64);
            // Both X values come before both Y values; swapping a track's endpoints changes its
            // hash.
            stringBuilder.Append(GetCoordStr(obj.GetState_X1()));
            stringBuilder.Append(GetCoordStr(obj.GetState_X2()));
            stringBuilder.Append(GetCoordStr(obj.GetState_Y1()));
            stringBuilder.Append(GetCoordStr(obj.GetState_Y2()));
            stringBuilder.Append(GetCoordStr(obj.GetState_Width()));
            return GetSHA256Hash(stringBuilder.ToString());
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        public static string GetGeometryHash(this RT_PCB.IPCB_Arc obj)
        {
            var stringBuilder = new System.Text.StringBuilder(64);
            // Start and end angles are taken in order, so arcs with swapped angles hash
            // differently.
            stringBuilder.Append(GetAngleStr(obj.GetState_StartAngle()));
            stringBuilder.Append(GetAngleStr(obj.GetState_EndAngle()));
            stringBuilder.Append(GetCoordStr(obj.GetState_CenterX()));
            stringBuilder.Append(GetCoordStr(obj.GetState_CenterY()));
            stringBuilder.Append(GetCoordStr(obj.GetState_Radius()));
            stringBuilder.Append(GetCoordStr(obj.GetState_LineWidth()));
            return GetSHA256Hash(stringBuilder.ToString());
        }


        /// <summary>
        /// One hash for all tracks and arcs of the net, each kind in handle order, so the same
        /// routing on two boards gives the same hash.
        /// </summary>
        public static string GetGeometryHash(this RT_PCB.IPCB_Net obj)
        {
            // OfType keeps only the group objects that really have the track or arc interface.
            var tracks = EdpHelper.GetGroupObjects(obj, null, RT_PCB.TObjectId.eTrackObject).OfType<RT_PCB.IPCB_Track>().ToList();
            var arcs = EdpHelper.GetGroupObjects(obj, null, RT_PCB.TObjectId.eArcObject).OfType<RT_PCB.IPCB_Arc>().ToList();
            tracks.SortByHandle();
            arcs.SortByHandle();
            var insideString = new System.Text.StringBuilder();
            // All track hashes come first, then all arc hashes, and the concatenation is hashed
            // again.
            foreach (var track in tracks)
                insideString.Append(track.GetGeometryHash());
            foreach (var arc in arcs)
                insideString.Append(arc.GetGeometryHash());
            return GetSHA256Hash(insideString.ToString());
        }

        #endregion Geometry

        private static void SortByHandle<T>(this List<T> primList) where T : RT_PCB.IPCB_Primitive
        {
            // Sorts in place in ascending handle order.
            primList.Sort((p1, p2) => PcbHandles.GetHandle(p1).CompareTo(PcbHandles.GetHandle(p2)));
        }
    }
}
