/*
 * Treats two primitives as equal when their locations match, comparing X and Y separately with
 * MathHelper.MilValuesEqual in the context's length unit; both coordinates must match. Hashing
 * uses the location object's own hash code.
 */
using TeldeZa.Contracts.Interfaces.Context;
using TeldeZa.Helpers;
using TeldeZa.PcbObjectModel.Context;
using RT_Comparison.Interfaces;
using System;
using System.Collections.Generic;

namespace TeldeZa.PcbObjectModel.Comparison.Equality
{
    internal class ObjectLocationComparer : IEqualityComparer<ICMP_Primitive>
    {
        IPcbObjectModelContext context;

        public ObjectLocationComparer(IPcbObjectModelContext context)
        {
            this.context = context;
        }

        public bool Equals(ICMP_Primitive x, ICMP_Primitive y)
        {
            // Neither argument may be null, as GetLocation is called on each.
            var p1 = x.GetLocation();
            var p2 = y.GetLocation();

            return MathHelper.MilValuesEqual(p1.X, p2.X, context.LengthUnit)
                   && MathHelper.MilValuesEqual(p1.Y, p2.Y, context.LengthUnit);
        }

        public int GetHashCode(ICMP_Primitive v)
        {
            return v.GetLocation().GetHashCode();
        }
    }
}
