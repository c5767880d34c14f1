/*
 * Compares an integer coordinate size on each signal layer within the context's length-unit
 * tolerance, rather than with the exact integer equality of the base class.
 */
using TeldeZa.Helpers;
using TeldeZa.Pcb.Context;
using Basic;
using RT_PCB;
using System;

namespace TeldeZa.Pcb.Comparison.Values
{
    internal class PcbSizeOnLayerComparer : PcbPropertyOnLayerComparer<int>
    {
        public PcbSizeOnLayerComparer(IPcbComparisonContext context, Func<IPCB_Primitive, TV7_Layer, int> propOnLayerCallback) : base(context, propOnLayerCallback)
        {

        }

        protected override bool CompareValues(int value1, int value2)
        {
            return MathHelper.CoordValuesEqual(value1, value2, Context.LengthUnit);
        }
    }
}
