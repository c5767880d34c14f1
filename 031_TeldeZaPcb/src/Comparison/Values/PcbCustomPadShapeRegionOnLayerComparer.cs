using TeldeZa.Pcb.Context;
using TeldeZa.Pcb.Helpers;
using Basic;
using RT_PCB;
using System;

namespace TeldeZa.Pcb.Comparison.Values
{
    /// <summary>
    /// Compares the regions of a custom pad shape on each signal layer by hashing their geometry. A
    /// layer is skipped only when neither side has a region there.
    /// </summary>
    internal class PcbCustomPadShapeRegionOnLayerComparer : PcbPropertyOnLayerComparer<IPCB_Region>
    {
        public PcbCustomPadShapeRegionOnLayerComparer(IPcbComparisonContext context, Func<IPCB_Primitive, TV7_Layer, IPCB_Region> propOnLayerCallback) : base(context, propOnLayerCallback)
        {

        }

        protected override bool CanCompare(IPCB_Region value1, IPCB_Region value2)
        {
            return value1 != null || value2 != null;
        }

        protected override bool CompareValues(IPCB_Region value1, IPCB_Region value2)
        {
            // A missing region gets a null hash, so a region on only one side does not match a
            // present region's hash.
            var geometry1 = value1 != null ? GeometryHasher.GetGeometryHash(value1) : null;
            var geometry2 = value2 != null ? GeometryHasher.GetGeometryHash(value2) : null;

            return geometry1 == geometry2;
        }
    }
}
