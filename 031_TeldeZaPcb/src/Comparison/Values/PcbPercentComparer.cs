/*
 * Treats two percentages as equal within an absolute difference of 0.01. For example, 50.004 and
 * 50.01 differ by 0.006 and match.
 */
using System;
using System.Collections.Generic;

namespace TeldeZa.Pcb.Comparison.Values
{
    internal class PcbPercentComparer : IEqualityComparer<double>
    {
        private const double Precision = 0.01;

        public bool Equals(double p1, double p2)
        {
            return Math.Abs(p1 - p2) <= Precision;
        }

        public int GetHashCode(double obj)
        {
            return obj.GetHashCode();
        }
    }
}
