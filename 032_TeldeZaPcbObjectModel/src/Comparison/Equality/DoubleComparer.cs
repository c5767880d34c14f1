/*
 * Decides whether two doubles are equal by formatting each through a shared DoubleConverter with
 * the optional context and comparing the resulting strings, so values that format identically
 * count as equal.
 */
using TeldeZa.PcbObjectModel.Context;
using TeldeZa.PcbObjectModel.Converters;
using System;
using System.Collections.Generic;

namespace TeldeZa.PcbObjectModel.Comparison.Equality
{
    internal class DoubleComparer : IEqualityComparer<double>
    {
        /// <summary>
        /// Static, so one converter instance serves every comparer.
        /// </summary>
        static DoubleConverter doubleConverter = new DoubleConverter();
        IPcbObjectModelContext context;

        public DoubleComparer(IPcbObjectModelContext context)
        {
            this.context = context;
        }

        public DoubleComparer()
        {
        }

        public bool Equals(double x, double y)
        {
            return doubleConverter.ToString(x, context) == doubleConverter.ToString(y, context);
        }

        public int GetHashCode(double v)
        {
            return v.GetHashCode();
        }
    }
}
