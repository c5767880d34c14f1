// Stand-in for the Clipper library's ClipperLib (see the README's stand-ins table): the clipper,
// its polygons handed to the served Clipper2 with the even-odd fill rule (version 4's default).
using System.Collections.Generic;
using System.Linq;
using Clipper2Lib;

namespace ClipperLib
{
    public class Clipper
    {
        private readonly Paths64 subjects = new Paths64();
        private readonly Paths64 clips = new Paths64();

        public bool AddPolygon(List<IntPoint> polygon, PolyType polyType)
        {
            if (polygon == null || polygon.Count < 3)
                return false;
            var path = new Path64(polygon.Select(p => new Point64(p.X, p.Y)));
            (polyType == PolyType.ptSubject ? subjects : clips).Add(path);
            return true;
        }

        /// <summary>The outer outlines and holes of the result, each a polygon of the list.</summary>
        public bool Execute(ClipType clipType, List<List<IntPoint>> solution)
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
            if (!clipper.Execute(operation, FillRule.EvenOdd, result))
                return false;
            solution.AddRange(result.Select(path => path.Select(p => new IntPoint(p.X, p.Y)).ToList()));
            return true;
        }
    }
}
