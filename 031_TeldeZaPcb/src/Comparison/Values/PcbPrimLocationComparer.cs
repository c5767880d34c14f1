/*
 * Decides whether two primitives sit at the same place. Absolute coordinates are tried first. If
 * they differ, the primitives still match when both have parents with the same handle and their
 * local coordinates agree. Every coordinate comparison uses the context's length-unit tolerance.
 */
using TeldeZa.Contracts.Helpers;
using TeldeZa.Helpers;
using TeldeZa.Pcb.Context;
using RT_PCB;
using System.Collections.Generic;

namespace TeldeZa.Pcb.Comparison.Values
{
    internal class PcbPrimLocationComparer : IEqualityComparer<IPCB_Primitive>
    {
        private readonly IPcbComparisonContext context;

        public PcbPrimLocationComparer(IPcbComparisonContext context)
        {
            this.context = context;
        }

        /// <summary>
        /// Both axes must agree within tolerance; a match on X alone is not enough.
        /// </summary>
        private bool EqualPoints(int x1, int y1, int x2, int y2)
        {
            return MathHelper.CoordValuesEqual(x1, x2, context.LengthUnit) && MathHelper.CoordValuesEqual(y1, y2, context.LengthUnit);
        }

        public bool Equals(IPCB_Primitive p1, IPCB_Primitive p2)
        {
            // First, check for global location similarities
            if (EqualPoints(p1.GetAbsX(), p1.GetAbsY(), p2.GetAbsX(), p2.GetAbsY()))
            {
                return true;
            }

            // Local coordinates are only comparable within one parent, so a missing parent or a
            // different parent handle ends the check.
            if (p1.GetParent() == null || p2.GetParent() == null || p1.GetParent().GetHandle() != p2.GetParent().GetHandle())
            {
                return false;
            }

            return EqualPoints(p1.GetLocalX(), p1.GetLocalY(), p2.GetLocalX(), p2.GetLocalY());
        }

        public int GetHashCode(IPCB_Primitive obj)
        {
            return obj.GetHashCode();
        }
    }
}
