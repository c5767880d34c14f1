using TeldeZa.Pcb.Context;
using TeldeZa.Pcb.Helpers;
using Basic;
using RT_PCB;
using System;

namespace TeldeZa.Pcb.Comparison.Values
{
    /// <summary>
    /// Compares the arcs of a custom pad shape on each signal layer by hashing their geometry. A
    /// layer is skipped only when neither side has an arc there.
    /// </summary>
    internal class PcbCustomPadShapeArcOnLayerComparer : PcbPropertyOnLayerComparer<IPCB_Arc>
    {
        public PcbCustomPadShapeArcOnLayerComparer(IPcbComparisonContext context, Func<IPCB_Primitive, TV7_Layer, IPCB_Arc> propOnLayerCallback) : base(context, propOnLayerCallback)
        {

        }

        protected override bool CanCompare(IPCB_Arc value1, IPCB_Arc value2)
        {
            return value1 != null || value2 != null;
        }

        protected override bool CompareValues(IPCB_Arc value1, IPCB_Arc value2)
        {
            // A missing arc gets a null hash, so an arc on only one side never matches a present
            // arc's hash.
            var geometry1 = value1 != null ? GeometryHasher.GetGeometryHash(value1) : null;
            var geometry2 = value2 != null ? GeometryHasher.GetGeometryHash(value2) : null;

            return geometry1 == geometry2;
        }
    }
}
