using System.Collections.Generic;
using Melnotro.Sch.Base.Geometry;

namespace Melnotro.Sch.Layer2Base.Router
{
    public sealed class RoutePath
    {
        public List<Point> Points { get; }

        public int Score { get; }

        /// <summary>
        /// The list is kept as a reference and not copied, so later changes made by the caller
        /// appear in Points.
        /// </summary>
        public RoutePath(List<Point> points, int score)
        {
            Points = points;
            Score = score;
        }

        /// <summary>
        /// Creates a new empty RoutePath. It's used if no path found, so the score is assumed to be zero.
        /// </summary>
        public RoutePath()
            : this(new List<Point>(), 0)
        {
           
        }
    }
}
