using System;
using System.Collections.Generic;
using System.Linq;
using ClipperLib;
using CSharpPlugin.PCBLoad.Board.Items;
using LibTessDotNet.Double;

namespace CSharpPlugin.PCBLoad.Board.Utils
{
    /// <summary>
    /// The geometry the board loader works with: closeness and hashes of board points, the
    /// outlines of a board's shapes (a "uni" is a rounded rectangle: centre, unit direction of its
    /// length, full sizes and corner radius; a track is a uni along it as wide as the track), and
    /// a shape clipped by a region into triangles for the 3D viewer. Written from its callers.
    /// </summary>
    public static class MathUtilities
    {
        /// <summary>
        /// Points on an arc's outline per full turn.
        /// </summary>
        private const int ArcSegments = 32;

        public static bool AreClose(int a, int b, int epsilon) => Math.Abs(a - b) <= epsilon;

        /// <summary>
        /// Adds a value to a running hash (31-based; <paramref name="inter"/> counts the values).
        /// </summary>
        public static void AddToHashCode(ref int hash, int value, ref int inter)
        {
            unchecked
            {
                hash = hash * 31 + value;
            }
            inter++;
        }

        /// <summary>
        /// The uni that covers a track: centred between its ends, along it, as long as it plus its
        /// width (round ends) and as wide as it.
        /// </summary>
        public static BoardGeometryItemPartUni TrackToUni(BoardGeometryItemPartTrack track)
        {
            float dx = track.PointTo.X - track.PointFrom.X;
            float dy = track.PointTo.Y - track.PointFrom.Y;
            var length = (float)Math.Sqrt(dx * dx + dy * dy);
            return new BoardGeometryItemPartUni
            {
                ArgPosX = (track.PointFrom.X + track.PointTo.X) / 2f,
                ArgPosY = (track.PointFrom.Y + track.PointTo.Y) / 2f,
                ArgDirX = length == 0 ? 1 : dx / length,
                ArgDirY = length == 0 ? 0 : dy / length,
                ArgSizeX = length + track.Width,
                ArgSizeY = track.Width,
                ArgRadius = track.Width / 2f,
            };
        }

        /// <summary>
        /// The outline of a uni, counter-clockwise: its four corners rounded by its radius.
        /// </summary>
        public static List<BoardGeometryPointF> FindUniContour(BoardGeometryItemPartUni uni)
        {
            var result = new List<BoardGeometryPointF>();
            float halfWidth = uni.ArgSizeX / 2f - uni.ArgRadius;
            float halfHeight = uni.ArgSizeY / 2f - uni.ArgRadius;
            // Corner centres in the uni's own axes, counter-clockwise from the (+, +) one.
            var corners = new[] { (1, 1), (-1, 1), (-1, -1), (1, -1) };
            for (int c = 0; c < corners.Length; c++)
            {
                float lx = corners[c].Item1 * halfWidth;
                float ly = corners[c].Item2 * halfHeight;
                var startAngle = c * Math.PI / 2;
                var steps = uni.ArgRadius > 0 ? ArcSegments / 4 : 0;
                for (int i = 0; i <= steps; i++)
                {
                    var angle = startAngle + (steps == 0 ? 0 : i * (Math.PI / 2) / steps);
                    var px = lx + uni.ArgRadius * (float)Math.Cos(angle);
                    var py = ly + uni.ArgRadius * (float)Math.Sin(angle);
                    result.Add(new BoardGeometryPointF(
                        uni.ArgPosX + px * uni.ArgDirX - py * uni.ArgDirY,
                        uni.ArgPosY + px * uni.ArgDirY + py * uni.ArgDirX));
                }
            }
            return result;
        }

        /// <summary>
        /// The outline of all of an item's parts together (their union), as Clipper paths.
        /// </summary>
        public static List<List<IntPoint>> FindItemIntContour(BoardGeometryItem item)
        {
            var paths = new List<List<IntPoint>>();
            foreach (var uni in item.Unis ?? Enumerable.Empty<BoardGeometryItemPartUni>())
            {
                paths.Add(BoardGeometryPointF.ToIntVertices(FindUniContour(uni)));
            }
            foreach (var track in item.Tracks ?? Enumerable.Empty<BoardGeometryItemPartTrack>())
            {
                paths.Add(BoardGeometryPointF.ToIntVertices(FindUniContour(TrackToUni(track))));
            }
            foreach (var arc in item.Arcs ?? Enumerable.Empty<BoardGeometryItemPartArc>())
            {
                paths.Add(BoardGeometryPointF.ToIntVertices(FindArcContour(arc)));
            }
            foreach (var poly in item.Polis ?? Enumerable.Empty<BoardGeometryItemPartPoly>())
            {
                // A polygon part is triangles: each one is a path of the union.
                for (int i = 0; i + 2 < poly.Indices.Count; i += 3)
                {
                    paths.Add(new List<IntPoint>
                    {
                        poly.Vertices[poly.Indices[i]].ToIntVertex(),
                        poly.Vertices[poly.Indices[i + 1]].ToIntVertex(),
                        poly.Vertices[poly.Indices[i + 2]].ToIntVertex(),
                    });
                }
            }

            var clipper = new Clipper();
            clipper.AddPaths(paths, PolyType.ptSubject, true);
            var union = new List<List<IntPoint>>();
            clipper.Execute(ClipType.ctUnion, union, PolyFillType.pftNonZero, PolyFillType.pftNonZero);
            return union;
        }

        /// <summary>
        /// What of <paramref name="subject"/> lies in <paramref name="region"/>, as triangles
        /// (no indices when nothing does).
        /// </summary>
        public static BoardGeometryItemPartPoly CorrectBoardGeometryItemByRegion(List<List<IntPoint>> subject, List<List<IntPoint>> region)
        {
            var clipper = new Clipper();
            clipper.AddPaths(subject, PolyType.ptSubject, true);
            clipper.AddPaths(region, PolyType.ptClip, true);
            var clipped = new List<List<IntPoint>>();
            clipper.Execute(ClipType.ctIntersection, clipped, PolyFillType.pftNonZero, PolyFillType.pftEvenOdd);

            var result = new BoardGeometryItemPartPoly { Vertices = new List<BoardGeometryPointF>(), Indices = new List<int>() };
            if (clipped.Count == 0)
            {
                return result;
            }

            var tess = new Tess();
            foreach (var path in clipped)
            {
                tess.AddContour(path.Select(p => new ContourVertex { Position = new Vec3(p.X, p.Y, 0) }).ToArray());
            }
            tess.Tessellate(WindingRule.EvenOdd, ElementType.Polygons, 3);
            result.Vertices.AddRange(BoardGeometryPointF.FromTessVertices(tess.Vertices));
            for (int i = 0; i < tess.ElementCount * 3; i++)
            {
                result.Indices.Add(tess.Elements[i]);
            }
            return result;
        }

        private static List<BoardGeometryPointF> FindArcContour(BoardGeometryItemPartArc arc)
        {
            // The arc's band: its outer edge from start to end, then its inner edge back.
            var start = arc.ArgngleStart * Math.PI / 180;
            var end = arc.ArgngleEnd * Math.PI / 180;
            if (end <= start)
            {
                end += 2 * Math.PI;
            }
            var steps = Math.Max(2, (int)Math.Ceiling((end - start) / (2 * Math.PI) * ArcSegments));
            var outer = arc.ArgRadius + arc.ArgWidth / 2;
            var inner = Math.Max(0, arc.ArgRadius - arc.ArgWidth / 2);
            var result = new List<BoardGeometryPointF>();
            for (int i = 0; i <= steps; i++)
            {
                var a = start + (end - start) * i / steps;
                result.Add(new BoardGeometryPointF(arc.ArgCenterX + (float)(outer * Math.Cos(a)), arc.ArgCenterY + (float)(outer * Math.Sin(a))));
            }
            for (int i = steps; i >= 0; i--)
            {
                var a = start + (end - start) * i / steps;
                result.Add(new BoardGeometryPointF(arc.ArgCenterX + (float)(inner * Math.Cos(a)), arc.ArgCenterY + (float)(inner * Math.Sin(a))));
            }
            return result;
        }
    }
}
