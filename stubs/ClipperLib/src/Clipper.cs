// Stand-in for the Clipper library's ClipperLib (see the README's stand-ins table): the clipper,
// its polygons handed to the served Clipper2 with the even-odd fill rule (version 4's default), or
// with the fill rule version 6's Execute names; version 6's point-in-polygon test, clearing the paths,
// simplifying polygons (their union under a fill rule) and the offsetter (part 271's mesh contours).
using System.Collections.Generic;
using System.Linq;
using Clipper2Lib;

namespace ClipperLib
{
    public class Clipper
    {
        private readonly Paths64 subjects = new Paths64();
        private readonly Paths64 clips = new Paths64();

        public Clipper()
        {
        }

        /// <summary>Version 6's form with its init options (reverse solution, strictly simple, preserve collinear), which the stand-in does not take up (part 296 passes none).</summary>
        public Clipper(int initOptions)
        {
        }

        public bool AddPolygon(List<IntPoint> polygon, PolyType polyType)
        {
            if (polygon == null || polygon.Count < 3)
                return false;
            var path = new Path64(polygon.Select(p => new Point64(p.X, p.Y)));
            (polyType == PolyType.ptSubject ? subjects : clips).Add(path);
            return true;
        }

        /// <summary>Version 6's form: a closed path (open paths are not clipped here).</summary>
        public bool AddPath(List<IntPoint> path, PolyType polyType, bool closed)
        {
            return closed && AddPolygon(path, polyType);
        }

        public bool AddPaths(List<List<IntPoint>> paths, PolyType polyType, bool closed)
        {
            var added = false;
            foreach (var path in paths)
                added |= AddPath(path, polyType, closed);
            return added;
        }

        /// <summary>The outer outlines and holes of the result, each a polygon of the list.</summary>
        public bool Execute(ClipType clipType, List<List<IntPoint>> solution)
        {
            return Execute(clipType, solution, PolyFillType.pftEvenOdd, PolyFillType.pftEvenOdd);
        }

        /// <summary>Version 6's form; Clipper2 takes one fill rule for both sets (the subject's).</summary>
        public bool Execute(ClipType clipType, List<List<IntPoint>> solution, PolyFillType subjFillType, PolyFillType clipFillType)
        {
            solution.Clear();
            var clipper = new Clipper64();
            clipper.AddSubject(subjects);
            clipper.AddClip(clips);
            var result = new Paths64();
            var operation = clipType switch
            {
                ClipType.ctIntersection => Clipper2Lib.ClipType.Intersection,
                ClipType.ctUnion => Clipper2Lib.ClipType.Union,
                ClipType.ctDifference => Clipper2Lib.ClipType.Difference,
                _ => Clipper2Lib.ClipType.Xor,
            };
            var fillRule = subjFillType switch
            {
                PolyFillType.pftNonZero => FillRule.NonZero,
                PolyFillType.pftPositive => FillRule.Positive,
                PolyFillType.pftNegative => FillRule.Negative,
                _ => FillRule.EvenOdd,
            };
            if (!clipper.Execute(operation, fillRule, result))
                return false;
            solution.AddRange(result.Select(path => path.Select(p => new IntPoint(p.X, p.Y)).ToList()));
            return true;
        }

        public void Clear()
        {
            subjects.Clear();
            clips.Clear();
        }

        /// <summary>The polygons without self-intersections: their union under the fill rule.</summary>
        public static List<List<IntPoint>> SimplifyPolygons(List<List<IntPoint>> polys, PolyFillType fillType = PolyFillType.pftEvenOdd)
        {
            var result = new List<List<IntPoint>>();
            var clipper = new Clipper();
            clipper.AddPaths(polys, PolyType.ptSubject, true);
            clipper.Execute(ClipType.ctUnion, result, fillType, fillType);
            return result;
        }

        internal static Path64 ToPath(List<IntPoint> path) => new Path64(path.Select(p => new Point64(p.X, p.Y)));

        internal static List<List<IntPoint>> FromPaths(Paths64 paths) => paths.Select(path => path.Select(p => new IntPoint(p.X, p.Y)).ToList()).ToList();

        /// <summary>0 when the point is outside the polygon, 1 inside, -1 on its boundary.</summary>
        public static int PointInPolygon(IntPoint pt, List<IntPoint> path)
        {
            var polygon = new Path64(path.Select(p => new Point64(p.X, p.Y)));
            return Clipper2Lib.Clipper.PointInPolygon(new Point64(pt.X, pt.Y), polygon) switch
            {
                PointInPolygonResult.IsOutside => 0,
                PointInPolygonResult.IsInside => 1,
                _ => -1,
            };
        }
    }
}
