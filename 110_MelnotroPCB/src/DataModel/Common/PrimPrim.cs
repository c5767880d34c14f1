using xPCBTypes;
using Datalib;
using System;
using Melnotro.Pcb.DataModel.Wrappers;
using RT_PCB;

namespace Melnotro.Pcb.DataModel.Common
{
  public static class PrimPrim
  {
    /// <summary>
    /// A wrapper for the static IPrimPrimTools.GetState_TouchingPrimitivesForPrimitive
    /// method that does error checking.
    /// </summary>
    public static void GetState_TouchingPrimitivesForPrimitive(Primitive primitiveWrapper, Container touchingList, DatamodelCompatibility_intf.TCollisionCheckMode eExcludeSameNetPrimitives)
    {
      // An empty object set is built for each call and discarded, so the native call gets no prior
      // object ids.
      var objIDSet = new TObjectSet(Array.Empty<TObjectId>());
      // Null wrappers are forwarded as null implementations; the native side decides the result.
      PrimPrimToolsLazy.Value.GetState_TouchingPrimitivesForPrimitive(primitiveWrapper?.Implementation, touchingList?.Implementation, eExcludeSameNetPrimitives, objIDSet);
    }

    /// <summary>
    /// PrimitivesTouch
    /// </summary>
    public static bool PrimitivesTouch(Primitive dummyTrack, Primitive primitiveWrapper)
    {
      // The third argument is fixed to false for every caller of this overload.
      return PrimPrimToolsLazy.Value.PrimitivesTouch(dummyTrack?.Implementation, primitiveWrapper?.Implementation, false);
    }

    /// <summary>
    /// A wrapper for the static IPrimPrimTools.PrimPrimDistance method that does error checking.
    /// </summary>
    public static int PrimPrimDistance(Primitive p1, Primitive p2)
    {
      // Uses the empty default option set.
      return PrimPrimDistance(p1, p2, cCheckOptions_Default);
    }

    /// <summary>
    /// A wrapper for the static IPrimPrimTools.PrimPrimDistance method that does error checking.
    /// </summary>
    public static int PrimPrimDistance(Primitive p1, Primitive p2, TCheckOptionsSet argCheckOptions)
    {
      return PrimPrimToolsLazy.Value.PrimPrimDistance(p1?.Implementation, p2?.Implementation, argCheckOptions);
    }

    /// <summary>
    /// Empty option set shared by all calls; no check options are enabled.
    /// </summary>
    public static readonly TCheckOptionsSet cCheckOptions_Default = new(Array.Empty<TCheckOptions>());

    private static readonly Lazy<DatamodelCompatibility_intf.IPrimPrimTools> PrimPrimToolsLazy = new(() => EntryPoint.Instance.GetTools().PrimPrimTools(), true);
  }

}
