// Stand-in for the Clipper library's ClipperLib (see the README's stand-ins table): version 6's
// offsetter (part 271's mesh contours), its paths grown or shrunk by the served Clipper2's.
using System.Collections.Generic;

namespace ClipperLib
{
    public class ClipperOffset
    {
        private readonly Clipper2Lib.ClipperOffset offset;

        public ClipperOffset(double miterLimit = 2.0, double arcTolerance = 0.25)
        {
            offset = new Clipper2Lib.ClipperOffset(miterLimit, arcTolerance);
        }

        /// <summary>
        /// Only the arc tolerance can be changed after construction in this stub; ClipperLib's
        /// ClipperOffset also has a settable MiterLimit, which this stub takes only through its
        /// constructor.
        /// </summary>
        public double ArcTolerance
        {
            get => offset.ArcTolerance;
            set => offset.ArcTolerance = value;
        }

        public void AddPath(List<IntPoint> path, JoinType joinType, EndType endType)
        {
            offset.AddPath(Clipper.ToPath(path), joinType switch
            {
                JoinType.jtSquare => Clipper2Lib.JoinType.Square,
                JoinType.jtRound => Clipper2Lib.JoinType.Round,
                _ => Clipper2Lib.JoinType.Miter,
            }, endType switch
            {
                EndType.etClosedPolygon => Clipper2Lib.EndType.Polygon,
                EndType.etClosedLine => Clipper2Lib.EndType.Joined,
                EndType.etOpenButt => Clipper2Lib.EndType.Butt,
                EndType.etOpenSquare => Clipper2Lib.EndType.Square,
                _ => Clipper2Lib.EndType.Round,
            });
        }

        public void Execute(ref List<List<IntPoint>> solution, double delta)
        {
            var result = new Clipper2Lib.Paths64();
            offset.Execute(delta, result);
            solution = Clipper.FromPaths(result);
        }

        public void Clear() => offset.Clear();
    }
}
