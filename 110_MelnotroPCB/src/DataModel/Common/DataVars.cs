using Datalib;
using System;
using RT_PCB;
using xPCBTypes;
using xPCBTypes_v2;

using Melnotro.Pcb.DataModel.Wrappers;

namespace Melnotro.Pcb.DataModel.Common
{
  /// <summary>
  /// Static facade over the native global-primitives service. Every member resolves the service
  /// through ToolsLazy; each Global* property asks native for the shared default primitive on every
  /// read and hard-casts the wrapper, so a wrapper of another type throws InvalidCastException
  /// rather than returning null.
  /// </summary>
  public static class DataVars
  {
    /// <summary>
    /// Thread-safe Lazy: the service is fetched once, on first member access rather than at type
    /// load, so EntryPoint must be ready by then. An exception from the factory is cached and
    /// rethrown on every later access.
    /// </summary>
    private static readonly Lazy<DatamodelCompatibility_intf.IGlobalPrimitives> ToolsLazy = new (() => EntryPoint.Instance.GetTools().GlobalPrimitives(), true);

    #region Getters

    /// <summary>
    /// According to the contract of the <see cref="ToolsLazy"/>, the return values will always be not null
    /// </summary>
    public static Arc GlobalArc => (Arc)ToolsLazy.Value.GetState_GlobalArc().GetOrCreateManagedWrapper();
    /// <summary>
    /// According to the contract of the <see cref="ToolsLazy"/>, the return values will always be not null
    /// </summary>
    public static Track GlobalTrack => (Track)ToolsLazy.Value.GetState_GlobalTrack().GetOrCreateManagedWrapper();
    /// <summary>
    /// According to the contract of the <see cref="ToolsLazy"/>, the return values will always be not null
    /// </summary>
    public static Fill GlobalFill => (Fill)ToolsLazy.Value.GetState_GlobalFill().GetOrCreateManagedWrapper();
    /// <summary>
    /// According to the contract of the <see cref="ToolsLazy"/>, the return values will always be not null
    /// </summary>
    public static Pad GlobalPad => (Pad)ToolsLazy.Value.GetState_GlobalPad().GetOrCreateManagedWrapper();
    /// <summary>
    /// According to the contract of the <see cref="ToolsLazy"/>, the return values will always be not null
    /// </summary>
    public static Via GlobalVia => (Via)ToolsLazy.Value.GetState_GlobalVia().GetOrCreateManagedWrapper();
    /// <summary>
    /// According to the contract of the <see cref="ToolsLazy"/>, the return values will always be not null
    /// </summary>
    public static Text GlobalText => (Text)ToolsLazy.Value.GetState_GlobalText().GetOrCreateManagedWrapper();
    /// <summary>
    /// According to the contract of the <see cref="ToolsLazy"/>, the return values will always be not null
    /// </summary>
    public static Comp GlobalComp => (Comp)ToolsLazy.Value.GetState_GlobalComp().GetOrCreateManagedWrapper();
    /// <summary>
    /// According to the contract of the <see cref="ToolsLazy"/>, the return values will always be not null
    /// </summary>
    public static DrillTable GlobalDrillTable => (DrillTable)ToolsLazy.Value.GetState_GlobalDrillTable().GetOrCreateManagedWrapper();
    /// <summary>
    /// According to the contract of the <see cref="ToolsLazy"/>, the return values will always be not null
    /// </summary>
    public static LayerStackTable GlobalLayerStackTable => (LayerStackTable)ToolsLazy.Value.GetState_GlobalLayerStackTable().GetOrCreateManagedWrapper();
    /// <summary>
    /// According to the contract of the <see cref="ToolsLazy"/>, the return values will always be not null
    /// </summary>
    public static EmbeddedBoard GlobalEmbeddedBoard => (EmbeddedBoard)ToolsLazy.Value.GetState_GlobalEmbeddedBoard().GetOrCreateManagedWrapper();
    /// <summary>
    /// According to the contract of the <see cref="ToolsLazy"/>, the return values will always be not null
    /// </summary>
    public static EmbeddedBoard GlobalViewPort => (EmbeddedBoard)ToolsLazy.Value.GetState_GlobalViewPort().GetOrCreateManagedWrapper();
    /// <summary>
    /// According to the contract of the <see cref="ToolsLazy"/>, the return values will always be not null
    /// </summary>
    public static Coordinate GlobalCoordinate => (Coordinate)ToolsLazy.Value.GetState_GlobalCoordinate().GetOrCreateManagedWrapper();
    /// <summary>
    /// According to the contract of the <see cref="ToolsLazy"/>, the return values will always be not null
    /// </summary>
    public static LinearDimension GlobalLinearDimension => (LinearDimension)ToolsLazy.Value.GetState_GlobalLinearDimension().GetOrCreateManagedWrapper();
    /// <summary>
    /// According to the contract of the <see cref="ToolsLazy"/>, the return values will always be not null
    /// </summary>
    public static AngularDimension GlobalAngularDimension => (AngularDimension)ToolsLazy.Value.GetState_GlobalAngularDimension().GetOrCreateManagedWrapper();
    /// <summary>
    /// According to the contract of the <see cref="ToolsLazy"/>, the return values will always be not null
    /// </summary>
    public static RadialDimension GlobalRadialDimension => (RadialDimension)ToolsLazy.Value.GetState_GlobalRadialDimension().GetOrCreateManagedWrapper();
    /// <summary>
    /// According to the contract of the <see cref="ToolsLazy"/>, the return values will always be not null
    /// </summary>
    public static LeaderDimension GlobalLeaderDimension => (LeaderDimension)ToolsLazy.Value.GetState_GlobalLeaderDimension().GetOrCreateManagedWrapper();
    /// <summary>
    /// According to the contract of the <see cref="ToolsLazy"/>, the return values will always be not null
    /// </summary>
    public static DatumDimension GlobalDatumDimension => (DatumDimension)ToolsLazy.Value.GetState_GlobalDatumDimension().GetOrCreateManagedWrapper();
    /// <summary>
    /// According to the contract of the <see cref="ToolsLazy"/>, the return values will always be not null
    /// </summary>
    public static BaselineDimension GlobalBaselineDimension => (BaselineDimension)ToolsLazy.Value.GetState_GlobalBaselineDimension().GetOrCreateManagedWrapper();
    /// <summary>
    /// According to the contract of the <see cref="ToolsLazy"/>, the return values will always be not null
    /// </summary>
    public static CenterDimension GlobalCenterDimension => (CenterDimension)ToolsLazy.Value.GetState_GlobalCenterDimension().GetOrCreateManagedWrapper();
    /// <summary>
    /// According to the contract of the <see cref="ToolsLazy"/>, the return values will always be not null
    /// </summary>
    public static OriginalDimension GlobalOriginalDimension => (OriginalDimension)ToolsLazy.Value.GetState_GlobalOriginalDimension().GetOrCreateManagedWrapper();
    /// <summary>
    /// According to the contract of the <see cref="ToolsLazy"/>, the return values will always be not null
    /// </summary>
    public static LinearDiameterDimension GlobalLinearDiameterDimension => (LinearDiameterDimension)ToolsLazy.Value.GetState_GlobalLinearDiameterDimension().GetOrCreateManagedWrapper();
    /// <summary>
    /// According to the contract of the <see cref="ToolsLazy"/>, the return values will always be not null
    /// </summary>
    public static RadialDiameterDimension GlobalRadialDiameterDimension => (RadialDiameterDimension)ToolsLazy.Value.GetState_GlobalRadialDiameterDimension().GetOrCreateManagedWrapper();
    /// <summary>
    /// According to the contract of the <see cref="ToolsLazy"/>, the return values will always be not null
    /// </summary>
    public static SignalLayerPolygon GlobalPolygon => (SignalLayerPolygon)ToolsLazy.Value.GetState_GlobalPolygon().GetOrCreateManagedWrapper();
    /// <summary>
    /// According to the contract of the <see cref="ToolsLazy"/>, the return values will always be not null
    /// </summary>
    public static ConfinementConstraint GlobalRoom => (ConfinementConstraint)ToolsLazy.Value.GetState_GlobalRoom().GetOrCreateManagedWrapper();
    /// <summary>
    /// According to the contract of the <see cref="ToolsLazy"/>, the return values will always be not null
    /// </summary>
    public static PolyRegion GlobalRegion => (PolyRegion)ToolsLazy.Value.GetState_GlobalRegion().GetOrCreateManagedWrapper();
    /// <summary>
    /// According to the contract of the <see cref="ToolsLazy"/>, the return values will always be not null
    /// </summary>
    public static BoardRegion GlobalBoardRegion => (BoardRegion)ToolsLazy.Value.GetState_GlobalBoardRegion().GetOrCreateManagedWrapper();
    /// <summary>
    /// According to the contract of the <see cref="ToolsLazy"/>, the return values will always be not null
    /// </summary>
    public static ComponentBody GlobalComponentBody => (ComponentBody)ToolsLazy.Value.GetState_GlobalComponentBody().GetOrCreateManagedWrapper();
    /// <summary>
    /// According to the contract of the <see cref="ToolsLazy"/>, the return values will always be not null
    /// </summary>
    public static DifferentialPair GlobalDifferentialPair => (DifferentialPair)ToolsLazy.Value.GetState_GlobalDifferentialPair().GetOrCreateManagedWrapper();
    /// <summary>
    /// According to the contract of the <see cref="ToolsLazy"/>, the return values will always be not null
    /// </summary>
    public static RectangleTool GlobalRectangleTool => (RectangleTool)ToolsLazy.Value.GetState_GlobalRectangleTool().GetOrCreateManagedWrapper();
    /// <summary>
    /// According to the contract of the <see cref="ToolsLazy"/>, the return values will always be not null
    /// </summary>
    public static Wirebond GlobalWirebond => (Wirebond)ToolsLazy.Value.GetState_GlobalWirebond().GetOrCreateManagedWrapper();
    /// <summary>
    /// According to the contract of the <see cref="ToolsLazy"/>, the return values will always be not null
    /// </summary>
    public static Track GlobalKeepoutTrack => (Track)ToolsLazy.Value.GetState_GlobalKeepoutTrack().GetOrCreateManagedWrapper();
    /// <summary>
    /// According to the contract of the <see cref="ToolsLazy"/>, the return values will always be not null
    /// </summary>
    public static Arc GlobalKeepoutArc => (Arc)ToolsLazy.Value.GetState_GlobalKeepoutArc().GetOrCreateManagedWrapper();
    /// <summary>
    /// According to the contract of the <see cref="ToolsLazy"/>, the return values will always be not null
    /// </summary>
    public static Fill GlobalKeepoutFill => (Fill)ToolsLazy.Value.GetState_GlobalKeepoutFill().GetOrCreateManagedWrapper();
    /// <summary>
    /// According to the contract of the <see cref="ToolsLazy"/>, the return values will always be not null
    /// </summary>
    public static PolyRegion GlobalKeepoutRegion => (PolyRegion)ToolsLazy.Value.GetState_GlobalKeepoutRegion().GetOrCreateManagedWrapper();

    #endregion

    /// <summary>
    /// Passing true to Obsolete makes every call a compile error; the body stays only for binary
    /// callers.
    /// </summary>
    [Obsolete("Method is superseded by GetOrCreateManagedWrapper()", true)]
    public static Primitive GetFirstGlobalPrim(TGlobalObjId globalObjId)
    {
      // The native lookup may find nothing; that null is passed through instead of being wrapped.
      var actLocal = ToolsLazy.Value.GetFirstGlobalPrim(globalObjId);
      return actLocal == null ? null : (Primitive)actLocal.GetOrCreateManagedWrapper();
    }

    /// <summary>
    /// Returns a globalObjID from the supplied dxpObjID and subkind.
    /// </summary>
    public static TGlobalObjId GetGlobalObjIDFromPrim(TObjectId objID, int subKind = 0)
    {
      // subKind defaults to 0, so callers that pass only an object id get sub-kind 0.
      return ToolsLazy.Value.GetGlobalObjIDFromObjId(objID, subKind);
    }

    /// <summary>
    /// Gets the next primitive from a recordset. Should be set to the first primitive
    /// in the set before calling and should just be called in a loop until the return value is null.
    /// </summary>
    [Obsolete("Method is superseded by GetOrCreateManagedWrapper(), don't forget to dispose the CurPrim afterwards", true)]
    public static Primitive GetNextGlobalPrim(Primitive CurPrim)
    {
      // A null CurPrim ends the loop with null without calling native.
      return CurPrim == null ? null : (Primitive)ToolsLazy.Value.GetNextGlobalPrim(CurPrim.Implementation).GetOrCreateManagedWrapper();
    }

    /// <summary>
    /// Gets the globalobjid of a certain primitive.
    /// </summary>
    public static TGlobalObjId GetGlobalObjIDFromPrim(Primitive Prim)
    {
      // Prim must not be null; its Implementation is read directly and a null argument throws
      // NullReferenceException.
      return ToolsLazy.Value.GetGlobalObjIDFromPrim(Prim.Implementation);
    }

    /// <summary>
    /// Check on the state of default prims loading
    /// </summary>
    public static bool GetState_DefaultPrimitivesLoaded()
    {
      // Reports native state only; nothing is loaded by this call.
      return ToolsLazy.Value.GetState_DefaultPrimitivesLoaded();
    }

    /// <summary>
    /// This procedure is used immediately after accessing a specific board
    /// via CurrentBoard Scripting function. Failure to call this function when 
    /// referencing a specific Board results in the BoardDecorations 
    /// (Rooms, BoardRegions, ComponentBodies etc) of that board being displayed in
    /// the document window colours 
    /// </summary>
    /// <param name="ABoard"></param>
    public static void UpdateDefaultPrimitives(Board ABoard)
    {
      // A null board is ignored silently, so the decorations stay in the document window colours.
      if (ABoard == null)
      {
        return;
      }
      ToolsLazy.Value.UpdateDefaultPrimitives(ABoard.Implementation);
    }

    /// <summary>
    /// Loads the default primitives from AFileName into the given board; a null board skips the
    /// call and the file is never read.
    /// </summary>
    public static void LoadDefaultPrimitives(string AFileName, Board ABoard)
    {
      // Same null guard as UpdateDefaultPrimitives; no exception reaches the caller.
      if (ABoard == null)
      {
        return;
      }
      ToolsLazy.Value.LoadDefaultPrimitives(AFileName, ABoard.Implementation);
    }

    /// <summary>
    /// Writes the board's default primitives to AFileName; with a null board nothing is written.
    /// </summary>
    public static void SaveDefaultPrimitives(string AFileName, Board ABoard)
    {
      // A null board returns before AFileName is used, so a bad path is not detected in that case.
      if (ABoard == null)
      {
        return;
      }
      ToolsLazy.Value.SaveDefaultPrimitives(AFileName, ABoard.Implementation);
    }
  }
}
