/*
 * Judges two length values equal by passing them to MathHelper.MilValuesEqual with the length unit
 * taken from the context given at construction.
 */
using TeldeZa.Contracts.Interfaces.Context;
using TeldeZa.Helpers;
using TeldeZa.PcbObjectModel.Context;
using RT_Comparison.Interfaces;
using System;
using System.Collections.Generic;

namespace TeldeZa.PcbObjectModel.Comparison.Equality
{
    internal class LengthComparer : IEqualityComparer<double>
    {
        IPcbObjectModelContext context;

        public LengthComparer(IPcbObjectModelContext context)
        {
            this.context = context;
        }

        /// <summary>
        /// The context must be non-null here, since its LengthUnit is read on every call.
        /// </summary>
        public bool Equals(double x, double y)
        {
            return MathHelper.MilValuesEqual(x, y, context.LengthUnit);
        }

        public int GetHashCode(double v)
        {
            return v.GetHashCode();
        }
    }
}
