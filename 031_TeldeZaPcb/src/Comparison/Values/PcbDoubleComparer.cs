/*
 * Treats two doubles as equal when their absolute difference is at most the given precision. With
 * the default of 1e-12, 1.0 and 1.0000000000005 compare equal.
 */
using System;
using System.Collections.Generic;

namespace TeldeZa.Pcb.Comparison.Values
{
    internal class PcbDoubleComparer : IEqualityComparer<double>
    {
        private double precision = 0.000000000001;

        public PcbDoubleComparer(double precision = 0.000000000001)
        {
            this.precision = precision;
        }

        public bool Equals(double p1, double p2)
        {
            return Math.Abs(p1 - p2) <= precision;
        }

        public int GetHashCode(double obj)
        {
            return obj.GetHashCode();
        }
    }
}
