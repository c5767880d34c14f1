/*
 * Treats two scale factors as equal within an absolute difference of 0.001. For example, 1.0 and
 * 1.0005 match, but 1.0 and 1.002 do not.
 */
using System;
using System.Collections.Generic;

namespace TeldeZa.Pcb.Comparison.Values
{
    internal class PcbScaleComparer : IEqualityComparer<double>
    {
        private const double ScalePrecision = 0.001;

        public bool Equals(double p1, double p2)
        {
            return Math.Abs(p1 - p2) <= ScalePrecision;
        }

        public int GetHashCode(double obj)
        {
            return obj.GetHashCode();
        }
    }
}
