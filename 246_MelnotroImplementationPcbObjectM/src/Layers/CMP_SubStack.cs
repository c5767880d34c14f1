/*
 * Represents a named sub-stack of physical layers with flex and main flags. It owns the order of
 * its layers and keeps each layer's parent link pointing at itself. Layers created by the factory
 * or passed in are re-parented on add or insert and detached on delete. The index-based accessors
 * check the index with CommonHelper.CheckRange before use.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;
using TeldeZa.Helpers;
using Newtonsoft.Json;
using RT_Comparison.Interfaces;

namespace Melnotro.Implementation.PcbObjectModel.Layers
{
    internal class CMP_SubStack : CMP_PCBObject, ICMP_SubStack
    {
        public string Name { get; set; }

        public List<ICMP_PhysicalLayer> Layers { get; } = new();

        public bool IsFlex { get; set; }

        public bool IsMain { get; set; }


        public override string ObjectKind => "Substack";

        [return: MarshalAs(UnmanagedType.Interface)]
        public ICMP_PhysicalLayer AddNewLayer(TCMP_LayerKind argKind)
        {
            // Layers come from Factory.CreateLayer by kind. If the result is not a
            // CMP_PhysicalLayer, the as-cast yields null and SetParentObject throws.
            CMP_PhysicalLayer layer = Factory.CreateLayer(argKind) as CMP_PhysicalLayer;
            layer.SetParentObject(this);

            Layers.Add(layer);

            return layer;
        }

        [return: MarshalAs(UnmanagedType.Interface)]
        public ICMP_PhysicalLayer InsertNewLayer(int argBeforeIndex, TCMP_LayerKind argKind)
        {
            CMP_PhysicalLayer layer = Factory.CreateLayer(argKind) as CMP_PhysicalLayer;
            layer.SetParentObject(this);

            // List.Insert accepts an index from 0 up to the current count, where the count means
            // append. Any other index throws ArgumentOutOfRangeException after the layer's parent
            // has already been set.
            Layers.Insert(argBeforeIndex, layer);

            return layer;
        }


        public void AddLayer([In, MarshalAs(UnmanagedType.Interface)] ICMP_PhysicalLayer argLayer)
        {
            argLayer.SetParentObject(this);

            Layers.Add(argLayer);
        }

        public void InsertLayer(int argBeforeIndex, [In, MarshalAs(UnmanagedType.Interface)] ICMP_PhysicalLayer argLayer)
        {
            argLayer.SetParentObject(this);

            Layers.Insert(argBeforeIndex, argLayer);
        }

        public void DeleteLayer(int argIndex)
        {
            CommonHelper.CheckRange(0, Layers.Count - 1, argIndex);

            // The parent link is cleared before removal, so the detached layer no longer points at
            // this sub-stack.
            Layers[argIndex].SetParentObject(null);

            Layers.RemoveAt(argIndex);
        }


        [return: MarshalAs(UnmanagedType.I1)]
        public bool GetIsFlex() => IsFlex;

        [return: MarshalAs(UnmanagedType.I1)]
        public bool GetIsMain() => IsMain;

        [return: MarshalAs(UnmanagedType.Interface)]
        public ICMP_PhysicalLayer GetLayer(int argIndex)
        {
            CommonHelper.CheckRange(0, Layers.Count - 1, argIndex);

            return Layers[argIndex];
        }

        public int GetLayerCount() => Layers.Count;

        [return: MarshalAs(UnmanagedType.BStr)]
        public string GetName() => Name;

        public void SetIsFlex([MarshalAs(UnmanagedType.I1)] bool argValue)
        {
            IsFlex = argValue;
        }

        public void SetIsMain([MarshalAs(UnmanagedType.I1)] bool argValue)
        {
            IsMain = argValue;
        }

        public void SetName([MarshalAs(UnmanagedType.BStr)] string argValue)
        {
            Name = argValue;
        }



        /// <summary>
        /// Only empties the list; unlike DeleteLayer, this leaves the removed layers' parent links
        /// in place.
        /// </summary>
        public void ClearLayers()
        {
            Layers.Clear();
        }

        public override string ToString()
        {
            // Example: a sub-stack named Top with four layers prints "Top" Layers:4.
            return $"\"{Name}\" Layers:{Layers.Count}";
        }
    }
}
