// Stands in for the layer stack of a board the native host program's PCB editor holds (RT_PCB.IPCB_LayerStack,
// IPCB_LayerStack_V7): the file names no layers, so a board has the stack of a new two-layer board: Top Layer and
// Bottom Layer (copper 1.4 mil thick) with a core between them (Dielectric 1: FR-4, 12.6 mil, constant 4.8, loss
// tangent 0.02). Its tracks lie on the top layer; its vias go through from the top to the bottom layer. A layer's
// object (one of the stack's, or made when first asked for by its id) keeps what is set on it, its dielectric
// too; layers are placed in the stack (above or below another, or by id at its bottom) and taken out of it as
// asked; the iterators walk the stack from the top, all its layers or those of a class.
using System;
using System.Collections.Generic;
using System.Linq;
using Basic;
using RT_PCB;

namespace Host.Pcb
{
    public sealed partial class HostPcbBoard
    {
        private Object layerStack;

        private List<IPCB_LayerObject_V7> layers;

        private readonly Dictionary<UInt32, IPCB_LayerObject_V7> layerObjects = new Dictionary<UInt32, IPCB_LayerObject_V7>();

        /// <summary>The board's layers from top to bottom.</summary>
        private List<IPCB_LayerObject_V7> Layers => layers ??= new List<IPCB_LayerObject_V7>
        {
            LayerObject((TV7_LayerWrapper)TV6_Layer.eTopLayer, new Dictionary<String, Object>
            {
                ["LayerName"] = "Top Layer",
                ["CopperThickness"] = 14000,
            }),
            LayerObject(TV7_LayerWrapper.DielectricLayer(1), new Dictionary<String, Object>
            {
                ["LayerName"] = "Dielectric 1",
                ["DielectricType"] = TDielectricType.eCore,
                ["DielectricMaterial"] = "FR-4",
                ["DielectricHeight"] = 126000,
                ["DielectricConstant"] = 4.8,
                ["DielectricLossTangent"] = 0.02,
            }),
            LayerObject((TV7_LayerWrapper)TV6_Layer.eBottomLayer, new Dictionary<String, Object>
            {
                ["LayerName"] = "Bottom Layer",
                ["CopperThickness"] = 14000,
            }),
        };

        /// <summary>The board's layer of the id, made when first asked for: an electrical or dielectric layer by its kind.</summary>
        private IPCB_LayerObject_V7 LayerObject(TV7_Layer layer, Dictionary<String, Object> state = null)
        {
            if (layerObjects.TryGetValue(layer.ID, out var layerObject))
                return layerObject;
            var wrapper = (TV7_LayerWrapper)layer;
            var kind = wrapper.IsElectricalLayer() ? new[] { typeof(IPCB_ElectricalLayer) }
                : wrapper.IsDielectricLayer() ? new[] { typeof(IPCB_DielectricLayer) } : Type.EmptyTypes;
            var v6 = PCB.V7_Layer.V7ToV6(layer);
            Object dielectric = null;
            var members = new Dictionary<String, Func<Object[], Object>>
            {
                ["V7_LayerID"] = a => layer,
                ["V6_LayerID"] = a => v6 != TV6_Layer.eNoLayer ? v6 : (TV6_Layer)layer.ID,
                // A copper layer's dielectric keeps what is set on it; a dielectric layer is its own.
                ["Dielectric"] = a => wrapper.IsDielectricLayer() ? layerObject : dielectric ??= HostPcbDataModel.KeptState(typeof(IPCB_DielectricLayer),
                    new Dictionary<String, Func<Object[], Object>> { ["V7_LayerID"] = b => layer }, new Dictionary<String, Object>()),
            };
            layerObject = (IPCB_LayerObject_V7)HostPcbServer.Identified(members,
                () => HostPcbDataModel.KeptState(typeof(IPCB_LayerObject_V7), members, state ?? new Dictionary<String, Object>(), kind));
            return layerObjects[layer.ID] = layerObject;
        }

        /// <summary>The board's layer stack (also its master stack): its layers by their id, their places in the stack, and iterators over them.</summary>
        private RT_PCB.IPCB_LayerStack LayerStack => (RT_PCB.IPCB_LayerStack)(layerStack ??= HostObject.Of(typeof(RT_PCB.IPCB_LayerStack), new Dictionary<String, Func<Object[], Object>>
        {
            ["LayerObject"] = a => Layers.FirstOrDefault(l => l.V6_LayerID() == (TV6_Layer)a[0]),
            ["GetState_LayerObject"] = a => LayerObject((TV7_LayerWrapper)(TV6_Layer)a[0]),
            ["GetState_LayerObject_V7"] = a => LayerObject((TV7_Layer)a[0]),
            ["InsertInStackBelow"] = a => Place((IPCB_LayerObject_V7)a[0], (IPCB_LayerObject_V7)a[1], 1),
            ["InsertInStackAbove"] = a => Place((IPCB_LayerObject_V7)a[0], (IPCB_LayerObject_V7)a[1], 0),
            ["RemoveFromStack"] = a => { Layers.Remove((IPCB_LayerObject_V7)a[0]); return null; },
            // A layer by its id: one not in the stack yet goes to its bottom.
            ["InsertLayer"] = a => Insert(LayerObject((TV7_LayerWrapper)(TV6_Layer)a[0])),
            ["FirstLayer"] = a => Layers.FirstOrDefault(),
            ["LastLayer"] = a => Layers.LastOrDefault(),
            ["NextLayer"] = a => Layers.ElementAtOrDefault(Layers.IndexOf((IPCB_LayerObject_V7)a[0]) + 1),
            ["PreviousLayer"] = a => Layers.IndexOf((IPCB_LayerObject_V7)a[0]) > 0 ? Layers[Layers.IndexOf((IPCB_LayerObject_V7)a[0]) - 1] : null,
            ["GetState_Board"] = a => Implementation,
            ["Iterator"] = a => LayerIterator(a.Length == 0 ? TLayerClassID.eLayerClass_All : (TLayerClassID)a[0]),
        }, null, typeof(IPCB_LayerStack_V7), typeof(IPCB_MasterLayerStack)));

        private Object Insert(IPCB_LayerObject_V7 layer)
        {
            if (!Layers.Contains(layer))
                Layers.Add(layer);
            return null;
        }

        /// <summary>Places the layer next to the reference layer (below: offset 1, above: 0), out of where it was; next to itself it stays.</summary>
        private Object Place(IPCB_LayerObject_V7 reference, IPCB_LayerObject_V7 layer, Int32 offset)
        {
            if (ReferenceEquals(reference, layer))
                return null;
            Layers.Remove(layer);
            Layers.Insert(Layers.IndexOf(reference) + offset, layer);
            return null;
        }

        /// <summary>An iterator over the layers of the stack of the class (or the electrical ones, when that filter is added), top first.</summary>
        private IPCB_LayerObjectIterator LayerIterator(TLayerClassID layerClass)
        {
            Boolean Of(IPCB_LayerObject_V7 layer)
            {
                var id = (TV7_LayerWrapper)layer.V7_LayerID();
                switch (layerClass)
                {
                    case TLayerClassID.eLayerClass_Electrical: return layer is IPCB_ElectricalLayer;
                    case TLayerClassID.eLayerClass_Signal: return id.IsSignalLayer();
                    case TLayerClassID.eLayerClass_InternalPlane: return id.IsInternalPlaneLayer();
                    case TLayerClassID.eLayerClass_Dielectric: return layer is IPCB_DielectricLayer;
                    case TLayerClassID.eLayerClass_All: return true;
                    default: throw new NotImplementedException($"the host's iterator of {layerClass} layers");
                }
            }
            var index = -1;
            List<IPCB_LayerObject_V7> Listed() => Layers.Where(Of).ToList();
            return HostObject.Of<IPCB_LayerObjectIterator>(new Dictionary<String, Func<Object[], Object>>
            {
                ["AddFilter_ElectricalLayers"] = a => { layerClass = TLayerClassID.eLayerClass_Electrical; return null; },
                ["SetBeforeFirst"] = a => { index = -1; return null; },
                ["First"] = a => { index = 0; return Listed().Count > 0; },
                ["Next"] = a => ++index < Listed().Count,
                ["LayerObject"] = a => Listed()[index],
                ["Layer"] = a => Listed()[index].V7_LayerID(),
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
