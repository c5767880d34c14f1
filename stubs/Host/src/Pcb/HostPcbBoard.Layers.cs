// Stands in for the layer stack of a board the native host program's PCB editor holds (RT_PCB.IPCB_LayerStack):
// the file names no layers, so a board has the stack of a new two-layer board: Top Layer and Bottom Layer
// (copper 1.4 mil thick) with a core between them (Dielectric 1: FR-4, 12.6 mil, constant 4.8, loss tangent
// 0.02). Its tracks lie on the top layer; its vias go through from the top to the bottom layer.
using System;
using System.Collections.Generic;
using System.Linq;
using Basic;
using RT_PCB;

namespace Host.Pcb
{
    public sealed partial class HostPcbBoard
    {
        private RT_PCB.IPCB_LayerStack layerStack;

        private List<IPCB_LayerObject> layers;

        /// <summary>The board's layers from top to bottom.</summary>
        private List<IPCB_LayerObject> Layers => layers ??= new List<IPCB_LayerObject>
        {
            CopperLayer("Top Layer", TV6_Layer.eTopLayer),
            (IPCB_LayerObject)HostObject.Of(typeof(IPCB_DielectricLayer), new Dictionary<String, Func<Object[], Object>>
            {
                ["GetState_LayerName"] = a => "Dielectric 1",
                ["V7_LayerID"] = a => (TV7_Layer)TV7_LayerWrapper.DielectricLayer(1),
                ["V6_LayerID"] = a => (TV6_Layer)((TV7_Layer)TV7_LayerWrapper.DielectricLayer(1)).ID,
                ["GetState_DielectricType"] = a => TDielectricType.eCore,
                ["GetState_DielectricMaterial"] = a => "FR-4",
                ["GetState_DielectricHeight"] = a => 126000,
                ["GetState_DielectricConstant"] = a => 4.8,
                ["GetState_DielectricLossTangent"] = a => 0.02,
            }, null, typeof(IPCB_LayerObject)),
            CopperLayer("Bottom Layer", TV6_Layer.eBottomLayer),
        };

        private static IPCB_LayerObject CopperLayer(String name, TV6_Layer layer) => (IPCB_LayerObject)HostObject.Of(typeof(IPCB_ElectricalLayer), new Dictionary<String, Func<Object[], Object>>
        {
            ["GetState_LayerName"] = a => name,
            ["V7_LayerID"] = a => (TV7_Layer)(TV7_LayerWrapper)layer,
            ["V6_LayerID"] = a => layer,
            ["GetState_CopperThickness"] = a => 14000,
        }, null, typeof(IPCB_LayerObject));

        /// <summary>The board's layer stack: its layers by their V6 id, and iterators over them (all, or the electrical ones).</summary>
        private RT_PCB.IPCB_LayerStack LayerStack => layerStack ??= HostObject.Of<RT_PCB.IPCB_LayerStack>(new Dictionary<String, Func<Object[], Object>>
        {
            ["LayerObject"] = a => Layers.FirstOrDefault(l => l.V6_LayerID() == (TV6_Layer)a[0]),
            ["Iterator"] = a => LayerIterator(),
        });

        private IPCB_LayerObjectIterator LayerIterator()
        {
            var electricalOnly = false;
            var index = -1;
            List<IPCB_LayerObject> Listed() => Layers.Where(l => !electricalOnly || l is IPCB_ElectricalLayer).ToList();
            return HostObject.Of<IPCB_LayerObjectIterator>(new Dictionary<String, Func<Object[], Object>>
            {
                ["AddFilter_ElectricalLayers"] = a => { electricalOnly = true; return null; },
                ["SetBeforeFirst"] = a => { index = -1; return null; },
                ["First"] = a => { index = 0; return Listed().Count > 0; },
                ["Next"] = a => ++index < Listed().Count,
                ["LayerObject"] = a => Listed()[index],
            });
        }

        /// <summary>What a via's SDK object answers of its layers: it goes through the whole stack, its size the same on each copper layer.</summary>
        private Dictionary<String, Func<Object[], Object>> ViaLayers(Melnotro.Pcb.DataModel.Wrappers.Via via, Dictionary<String, Func<Object[], Object>> members)
        {
            members["GetState_Layer"] = a => TV6_Layer.eMultiLayer;
            members["GetState_StartLayer"] = a => Layers.First();
            members["GetState_StopLayer"] = a => Layers.Last();
            members["GetState_SizeOnLayer"] = a => via.Size;
            members["GetState_IsConnectedToPlane"] = a => false;
            return members;
        }
    }
}
