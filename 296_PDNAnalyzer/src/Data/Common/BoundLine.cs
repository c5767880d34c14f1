/*
 * Tracks a closed one-dimensional interval [Min, Max] that starts empty (Inited false, both ends
 * 0) and only widens as values or other intervals are added. The first value or interval sets both
 * ends, and later ones stretch them through Min/Max. Containment and overlap queries report false
 * for an empty interval.
 */
#region Using directives

using System;
using System.Collections.Generic;

#endregion

namespace PDNAnalyzer.Data.Common
{
    public class BoundLine
    {
        public double Min { get; private set; }
        public double Max { get; private set; }
        /// <summary>
        /// Size is 0 for a single point and also for an empty interval.
        /// </summary>
        public double Size { get { return Max - Min; } }

        public bool Inited
        {
            get;
            private set;
        }

        #region Constructor
        public BoundLine()
        {
            Inited = false;
            Min = 0.0;
            Max = 0.0;
        }

        public BoundLine(BoundLine copyFrom)
        {
            Inited = copyFrom.Inited;
            Min = copyFrom.Min;
            Max = copyFrom.Max;
        }
        #endregion

        #region Changing methods

        /// <summary>
        /// When this interval is empty, the other interval's ends are copied as they are. Otherwise
        /// an empty other interval is skipped, so its placeholder zeros cannot pull the range
        /// toward 0.
        /// </summary>
        public void AddBoundLine(BoundLine line)
        {
            if (!Inited)
            {
                Min = line.Min;
                Max = line.Max;
                Inited = true;
            }
            else if (line.Inited)
            {
                Min = System.Math.Min(Min, line.Min);
                Max = System.Math.Max(Max, line.Max);
            }
        }

        /// <summary>
        /// The first value sets both ends. For example, adding 5, then 2, then 9 gives [2, 9].
        /// </summary>
        public void AddPoint(double val)
        {
            if (!Inited)
            {
                Min = val;
                Max = val;
                Inited = true;
            }
            else
            {
                Min = System.Math.Min(Min, val);
                Max = System.Math.Max(Max, val);
            }
        }

        public void AddPoints(IList<double> values)
        {
            foreach (var val in values)
            {
                AddPoint(val);
            }
        }

        public bool IsPointInRange(double pnt)
        {
            if (!Inited)
            {
                return false;
            }

            // Both ends are inclusive, so a value equal to Min or Max is inside.
            return Min <= pnt && pnt <= Max;
        }

        public bool IsPointInRange(double pnt, double tolerance)
        {
            if (!Inited)
            {
                return false;
            }

            // The tolerance is applied on both sides. [2, 9] with tolerance 1 accepts 1 through
            // 10.
            return Min - tolerance <= pnt && pnt <= Max + tolerance;
        }

        public double Center
        {
            get
            {
                return (Min + Max) * 0.5;
            }
        }

        /// <summary>
        /// Checks whether the closed range [min, max] overlaps this interval. Touching ends count,
        /// so [9, 12] meets [2, 9], while [10, 12] does not.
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
        #endregion

        /// <summary>
        /// This marks the interval as initialised even when nothing was added. An empty interval
        /// therefore becomes [-expandBy, expandBy] around zero.
        /// </summary>
        public void Expand(double expandBy)
        {
            Inited = true;
            Min -= expandBy;
            Max += expandBy;
        }
    }
}
