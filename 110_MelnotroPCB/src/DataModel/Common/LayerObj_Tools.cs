/*
 * Inserts a layer pair into a master layer stack through the lazily created layer-object tools and
 * returns the managed wrapper of the new layer object.
 */
using System;
using Datalib;
using Basic;
using Melnotro.Pcb.DataModel.Wrappers;

namespace Melnotro.Pcb.DataModel.Common;

internal static class LayerObj_Tools
{
  private static readonly Lazy<DatamodelCompatibility_intf.ILayerObjTools> LayerObjToolsLazy = new(() => EntryPoint.Instance.GetTools().LayerObjTools(), true);

  internal static Wrappers.LayerObject InsertLayerPairAutomatic(Wrappers.MasterLayerStack masterLayerStack, TV7_Layer layer)
  {
    // A null stack is passed on as null, and a null result from the tools comes back as null
    // rather than a wrapper.
    var assignLayerObjID = LayerObjToolsLazy.Value.InsertLayerPairAutomatic(masterLayerStack?.Implementation, layer);
    return assignLayerObjID == null ? null : (Wrappers.LayerObject)assignLayerObjID.GetOrCreateManagedWrapper();
  }
}
