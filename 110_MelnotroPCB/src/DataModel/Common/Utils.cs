using System;
using System.Linq;
using Basic;
using Melnotro.Pcb.DataModel.Wrappers;
using RT_PCB;

namespace Melnotro.Pcb.DataModel.Common
{
    /// <summary>
    /// The data model's conversions: a host object's client data handler or data-model primitive
    /// to its managed wrapper, layer sets from layers and partitions (by the host's layer-set
    /// utilities), and the set of every object kind.
    /// </summary>
    public static class Utils
    {
        /// <summary>
        /// Every object kind.
        /// </summary>
        public static TObjectSet AllObjects => new TObjectSet(((TObjectId[])Enum.GetValues(typeof(TObjectId))).Distinct().ToArray());

        public static T ConvertObject<T>(IPCB_ClientDataHandler aClientDataHandle) where T : BaseWrapper
            => aClientDataHandle == null ? null : (T)aClientDataHandle.GetOrCreateManagedWrapper();

        public static Primitive ConvertPrimitive(PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive aPrimitive)
            => ConvertObject<Primitive>(((PCBDataModel.Interfaces.ClientMapper.IPCBDM_ClientMapper)aPrimitive)?.GetClientDataHandle());

        /// <summary>
        /// A host object's managed wrapper, found through its implementation.
        /// </summary>
        public static T ConvertPrimitive<T>(object aPrimitive) where T : BaseWrapper
            => aPrimitive == null ? null : EntryPoint.GetManagedWrapper<T>(EntryPoint.Instance.GetDatamodelCompatibility().GetImplementationByIPCB((IPCB_Base)aPrimitive));

        /// <summary>
        /// The host's layer-set utilities.
        /// </summary>
        public static IPCB_LayerSetUtils GetLayerSetUtils() => global::PCB.GlobalVars.PCBServer.LayerSet();

        public static IPCB_LayerSet CreateLayerSet(TV7_Layer aLayer) => GetLayerSetUtils().Factory(aLayer);

        public static IPCB_LayerSet CreateLayerSet(TV7_Layer[] aLayers)
        {
            var result = GetLayerSetUtils().EmptySet();
            foreach (var layer in aLayers ?? Array.Empty<TV7_Layer>())
                result = GetLayerSetUtils().Union(result, CreateLayerSet(layer));
            return result;
        }

        public static IPCB_LayerSet CreateLayerSet(TLayerPartitionSet aPartitions)
        {
            var result = GetLayerSetUtils().EmptySet();
            foreach (var partition in aPartitions.GetValues())
                result = GetLayerSetUtils().Union(result, CreateLayerSet((TV7_Layer)(TV7_LayerWrapper)partition));
            return result;
        }
    }
}
