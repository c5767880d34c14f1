/*
 * Compares the shape-kind string of each primitive on every signal layer, ignoring case with an
 * ordinal comparison, so "Round" and "ROUND" match.
 */
using TeldeZa.Pcb.Context;
using Basic;
using RT_PCB;
using System;

namespace TeldeZa.Pcb.Comparison.Values
{
    internal class PcbShapeKindOnLayerComparer : PcbPropertyOnLayerComparer<string>
    {
        public PcbShapeKindOnLayerComparer(IPcbComparisonContext context, Func<IPCB_Primitive, TV7_Layer, string> propOnLayerCallback) : base(context, propOnLayerCallback)
        {

        }

        protected override bool CompareValues(string value1, string value2)
        {
            return value1.Equals(value2, StringComparison.OrdinalIgnoreCase);
        }
    }
}
