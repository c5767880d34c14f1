/*
 * Holds the mechanical layers and substacks of a stack in two ordered lists and keeps each
 * member's parent pointing at this stack. Members enter through the AddNew methods, which create
 * them, or through the Add methods, which adopt given objects; both set the parent before
 * appending. Deleting clears the parent and then removes by index, and the Get and Delete methods
 * check the index against the current count first.
 */
using RT_Comparison.Interfaces;
using System.Collections.Generic;
using TeldeZa.Helpers;

namespace Melnotro.Implementation.PcbObjectModel.Layers
{
    internal class CMP_LayerStack : CMP_PCBObject, ICMP_LayerStack
    {
        public override string ObjectKind
        {
            get { return "LayerStack"; }
        }

        public ICMP_MechanicalLayer AddNewMechLayer()
        {
            var layer = new CMP_MechanicalLayer();
            layer.SetParentObject(this);
            MechanicalLayers.Add(layer);
            return layer;
        }

        public ICMP_SubStack AddNewSubStack()
        {
            var ss = new CMP_SubStack();
            ss.SetParentObject(this);
            Substacks.Add(ss);
            return ss;
        }

        /// <summary>
        /// The passed layer is appended as it is, with no duplicate check, so adding the same layer
        /// twice stores it twice.
        /// </summary>
        public void AddMechLayer(ICMP_MechanicalLayer argLayer)
        {
            argLayer.SetParentObject(this);
            MechanicalLayers.Add(argLayer);
        }

        public void AddSubStack(ICMP_SubStack argSubstack)
        {
            argSubstack.SetParentObject(this);
            Substacks.Add(argSubstack);
        }

        public void DeleteMechLayer(int argIndex)
        {
            // The parent is cleared while the index still refers to the layer. For a stack of
            // three layers the valid indexes are 0 to 2.
            CommonHelper.CheckRange(0, MechanicalLayers.Count - 1, argIndex);
            MechanicalLayers[argIndex].SetParentObject(null);
            MechanicalLayers.RemoveAt(argIndex);
        }

        public void DeleteSubstack(int argIndex)
        {
            CommonHelper.CheckRange(0, Substacks.Count - 1, argIndex);
            Substacks[argIndex].SetParentObject(null);
            Substacks.RemoveAt(argIndex);
        }

        public ICMP_MechanicalLayer GetMechLayer(int argIndex)
        {
            CommonHelper.CheckRange(0, MechanicalLayers.Count - 1, argIndex);
            return MechanicalLayers[argIndex];
        }

        public int GetMechLayerCount()
        {
            return MechanicalLayers.Count;
        }

        public ICMP_SubStack GetSubStack(int argIndex)
        {
            CommonHelper.CheckRange(0, Substacks.Count - 1, argIndex);
            return Substacks[argIndex];
        }

        public int GetSubStackCount()
        {
            return Substacks.Count;
        }

        public void ClearMechLayers()
        {
            MechanicalLayers.Clear();
        }

        public void ClearSubstacks()
        {
            Substacks.Clear();
        }

        /// <summary>
        /// These are public get-only lists, so the instances are never replaced, but items added
        /// straight to them get no parent link.
        /// </summary>
        public List<ICMP_MechanicalLayer> MechanicalLayers { get; } = new List<ICMP_MechanicalLayer>();
        public List<ICMP_SubStack> Substacks { get; } = new List<ICMP_SubStack>();
    }
}
