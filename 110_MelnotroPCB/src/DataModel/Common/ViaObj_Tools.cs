using System;
using Melnotro.Pcb.DataModel.Wrappers;
using RT_PCB;

namespace Melnotro.Pcb.DataModel.Common
{
    /// <summary>
    /// The host's via tools: the internal-plane splitters a via touches, a layer iterator over a
    /// per-layer size map, a new pad/via template link.
    /// </summary>
    internal static class ViaObj_Tools
    {
        private static readonly Lazy<DatamodelCompatibility_intf.IViaObjTools> ViaObjToolsLazy = new(() => EntryPoint.Instance.GetTools().ViaObjTools(), true);

        public static IPCB_LayerSet InternalPlaneSplittersTouchVia(Via aVia) => ViaObjToolsLazy.Value.InternalPlaneSplittersTouchVia(aVia?.Implementation);

        public static IPCB_LayerIterator CreateKeyIterator(LayerToCoordWrapper aLayerToCoord) => ViaObjToolsLazy.Value.CreateKeyIterator(aLayerToCoord?.Implementation);

        public static IPCB_PadViaTemplateLink CreatePadViaTemplateLink() => ViaObjToolsLazy.Value.CreatePadViaTemplateLink();
    }
}
