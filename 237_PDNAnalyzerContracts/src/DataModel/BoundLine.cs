/*
 * Tracks a one-dimensional closed interval [Min, Max] that grows as points or other intervals are
 * added, and answers containment and overlap queries on it. Inited separates an empty interval
 * from a real one at 0..0: until the first point or line arrives, each range query returns false
 * and Min, Max, Size and Center read 0.
 */
using System.Collections.Generic;

namespace PDNAnalyzer.Contracts.DataModel
{
    public class BoundLine
    {
        public double Min { get; private set; } = default;
        public double Max { get; private set; } = default;
        public double Size => Max - Min;
        public bool Inited { get; private set; } = false;

        public BoundLine()
        {
            Inited = false;
            Min = 0;
            Max = 0;
        }

        public BoundLine(BoundLine copyFrom)
        {
            Inited = copyFrom.Inited;
            Min = copyFrom.Min;
            Max = copyFrom.Max;
        }

        /// <summary>
        /// An uninitialized line adopts the other line's Min and Max outright. An initialized one
        /// skips uninitialized input and otherwise widens to cover both, e.g. [0,2] plus [1,5]
        /// gives [0,5].
        /// </summary>
        public void AddBoundLine(BoundLine line)
        {
            if (!Inited)
            {
                Min = line.Min;
                Max = line.Max;
                Inited = true;
                return;
            }
            if (!line.Inited)
            {
                return;
            }
            Min = System.Math.Min(Min, line.Min);
            Max = System.Math.Max(Max, line.Max);
        }

        /// <summary>
        /// The first point sets both ends, so a single point gives Size 0 but Inited true.
        /// </summary>
        public void AddPoint(double val)
        {
            if (!Inited)
            {
                Min = val;
                Max = val;
                Inited = true;
                return;
            }
            Min = System.Math.Min(Min, val);
            Max = System.Math.Max(Max, val);
        }

        public void AddPoints(IList<double> values)
        {
            foreach (var value in values)
            {
                AddPoint(value);
            }
        }

        public bool IsPointInRange(double pnt)
        {
            if (!Inited)
            {
                return false;
            }
            return Min <= pnt && pnt <= Max;
        }

        public bool IsPointInRange(double pnt, double tolerance)
        {
            if (!Inited)
            {
                return false;
            }
            return Min - tolerance <= pnt && pnt <= Max + tolerance;
        }

        public double Center => (Min + Max) * 0.5;

        /// <summary>
        /// This is closed-interval overlap, so touching ends count: [0,5] tested against (5,8)
        /// returns true.
        /// </summary>
        public bool IsIntersect(double min, double max)
        {
            if (!Inited)
            {
                return false;
            }
            if (min > Max)
            {
                return false;
            }
            if (max < Min)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        ///     Expands the range that is defined by this class.
        /// </summary>
        /// <param name="expandBy">How much to expand the range.</param>
        public void Expand(double expandBy)
        {
            // On an uninitialized line this starts from 0, so Expand(2) gives [-2, 2].
            Inited = true;
            Min -= expandBy;
            Max += expandBy;
        }
    }
}
