/*
 * Decides whether two counter-hole parameter sets match. Two nulls match and a single null does
 * not. Otherwise direction must be identical, depth and diameter must agree within the context's
 * length-unit tolerance, and angle within the angle tolerance. The first mismatch ends the check
 * with false.
 */
using TeldeZa.Helpers;
using TeldeZa.Pcb.Context;
using RT_PCB;
using System.Collections.Generic;

namespace TeldeZa.Pcb.Comparison.Values
{
    internal class PcbCounterHoleComparer : IEqualityComparer<IPCB_CounterHoleParams>
    {
        private readonly IPcbComparisonContext context;

        public PcbCounterHoleComparer(IPcbComparisonContext context)
        {
            this.context = context;
        }

        public bool Equals(IPCB_CounterHoleParams counterHole1, IPCB_CounterHoleParams counterHole2)
        {
            if (counterHole1 == null && counterHole2 == null)
            {
                return true;
            }

            if (counterHole1 == null || counterHole2 == null)
            {
                return false;
            }

            // Direction is checked first and exactly, because a different direction makes the
            // numeric fields irrelevant.
            if (counterHole1.GetDirection() != counterHole2.GetDirection())
            {
                return false;
            }

            if (!MathHelper.CoordValuesEqual(counterHole1.GetDepth(), counterHole2.GetDepth(), context.LengthUnit))
            {
                return false;
            }

            if (!MathHelper.CoordValuesEqual(counterHole1.GetDiameter(), counterHole2.GetDiameter(), context.LengthUnit))
            {
                return false;
            }

            if (!MathHelper.AngleValuesEqual(counterHole1.GetAngle(), counterHole2.GetAngle()))
            {
                return false;
            }

            return true;
        }

        public int GetHashCode(IPCB_CounterHoleParams obj)
        {
            return obj.GetHashCode();
        }
    }
}
