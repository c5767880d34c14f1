/*
 * Wraps a connection so it can be optimized and so its path can be read as points without
 * consecutive duplicates.
 */
using Melnotro.Sch.Base.Geometry;
using Melnotro.Sch.Layer2Base.Design.Interfaces;

namespace Melnotro.Sch.Layer2Base.DesignUtils
{
    public class WireOptimizer
    {
        private readonly ILayer2Connection connection;

        public WireOptimizer(ILayer2Connection connection)
        {
            this.connection = connection;
        }

        public bool Optimize() => connection.Optimize();

        /// <summary>
        /// Only adjacent repeats are removed: the locations A, A, B, A yield A, B, A. An empty path
        /// yields nothing, and each enumeration reads the path again.
        /// </summary>
        public IEnumerable<Point> GetSimplePath()
        {
            var junctions = connection.GetLayer2Path();
            if (junctions.Count == 0)
                yield break;
            yield return junctions[0].Location;

            for (int i = 1; i < junctions.Count; i++)
            {
                if (junctions[i].Location != junctions[i - 1].Location)
                    yield return junctions[i].Location;
            }
        }
    }
}
