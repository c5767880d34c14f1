/*
 * Compares linear diameter dimensions by reusing the generic dimension comparer and adding only a
 * kind label.
 */
using System;

namespace TeldeZa.Pcb.Comparison.Dimensions
{
    internal class PcbLinearDiameterDimensionComparer<TObj> : PcbDimensionComparer<TObj> where TObj : RT_PCB.IPCB_LinearDiameterDimension
    {
        public PcbLinearDiameterDimensionComparer(PcbComparer parent, Contracts.IComparisonContext context) : base(parent, context)
        {
        }

        protected override string GetKind(TObj obj)
        {
            // Returns the same constant label for every object; obj is not read.
            return "LinearDiameterDimension";
        }
    }
}
