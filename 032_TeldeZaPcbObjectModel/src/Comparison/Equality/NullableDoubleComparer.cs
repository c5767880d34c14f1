/*
 * Compares nullable doubles by converting each, including null, to a string through a shared
 * NullableDoubleConverter under the given context and testing the strings for equality.
 */
using TeldeZa.PcbObjectModel.Context;
using TeldeZa.PcbObjectModel.Converters;
using RT_Comparison.Interfaces;
using System;
using System.Collections.Generic;

namespace TeldeZa.PcbObjectModel.Comparison.Equality
{
    internal class NullableDoubleComparer : IEqualityComparer<double?>
    {
        IPcbObjectModelContext context;
        static NullableDoubleConverter nullableDoubleConverter = new NullableDoubleConverter();

        public NullableDoubleComparer(IPcbObjectModelContext context)
        {
            this.context = context;
        }
        public bool Equals(double? x, double? y)
        {
            return nullableDoubleConverter.ToString(x, context) == nullableDoubleConverter.ToString(y, context);
        }

        public int GetHashCode(double? v)
        {
            // Null gets a fixed hash of 0; any other value hashes as its underlying double, so 2.5
            // hashes the same whether nullable or not.
            if (v == null)
            {
                return 0;
            }
            return v.GetValueOrDefault().GetHashCode();
        }
    }
}
