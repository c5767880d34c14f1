/*
 * Declares the COM interfaces through which native code and managed code exchange PCB data-model
 * helpers. Each interface is based on IUnknown and has a fixed Guid. ITools is the entry point:
 * each of its methods returns one helper interface, and callers then invoke that helper's methods.
 * Primitives cross the boundary as IPrimitiveImplementation references. Booleans are marshalled as
 * single bytes. TCollisionCheckMode, together with its First and Last constants, bounds the mode
 * that is passed to GetState_TouchingPrimitivesForPrimitive.
 */
using System;
using System.Runtime.InteropServices;
using Melnotro.Edp.Classes;
using Melnotro.Edp.Interfaces;
using Melnotro.Pcb.DataModel.Net.Common;
using PCBDataModel.Interfaces;
using Melnotro.Dxp.Interfaces;


namespace DatamodelCompatibility_intf
{
/// <summary>
/// The Guid is the interface's COM identity. Because the interface is IUnknown-based, callers
/// dispatch by vtable slot in declaration order, so reordering, inserting or removing members
/// breaks existing native callers even if the names still match.
/// </summary>
[ComVisible(true)]
[Guid("14426A98-ACFB-45F7-BD7C-9B84FAFAE401")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IPrimPrimTools

{

    /// <summary>
    /// Returns nothing. The results are written into the container passed as argList, so the caller
    /// must supply a live container. argMode and argObjectSet are passed through to select which
    /// primitives are gathered for argPrimitive.
    /// </summary>
    void GetState_TouchingPrimitivesForPrimitive([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive, [MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argList, TCollisionCheckMode argMode, RT_PCB.TObjectSet argObjectSet);

    /// <summary>
    /// UnmanagedType.I1 marshals the result as a one-byte boolean instead of the default four-byte
    /// Win32 BOOL, so the native side must also use a one-byte bool. The
    /// argCheckPadsOnNonSignalLayers parameter is marshalled the same way.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool PrimitivesTouch([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive1, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive2, [MarshalAs(UnmanagedType.I1)] bool argCheckPadsOnNonSignalLayers);

    /// <summary>
    /// Returns the distance as an int computed by the implementation. The argCheckOptions set is
    /// handed through unchanged to control the checks applied.
    /// </summary>
    int PrimPrimDistance([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2, xPCBTypes.TCheckOptionsSet argCheckOptions);
}


// Enumeration TCollisionCheckMode
public enum TCollisionCheckMode : byte
{
  eExcludeSameNetPrimitives = 0,
  eIncludeSameNetPrimitives = 1,
  eSameNetOnly = 2,
  /// <summary>
  /// This member has no explicit value, so it takes the previous value plus one, which is 3. The
  /// byte base type keeps every value in the range 0 to 255 and the size at one byte across the
  /// boundary.
  /// </summary>
  eSameLayer,
}

// Defines the least and greatest values in enumeration TCollisionCheckMode
public static class TCollisionCheckModeConsts
{
  /// <summary>
  /// First and Last give the ordinal range of the enum. If a member is added after eSameLayer, Last
  /// must be moved to it, or range checks built on these constants will miss the new mode.
  /// </summary>
  public const TCollisionCheckMode First = TCollisionCheckMode.eExcludeSameNetPrimitives;
  public const TCollisionCheckMode Last = TCollisionCheckMode.eSameLayer;
}
/// <summary>
/// Every method here takes a single primitive and returns one value for it. Most values are plain
/// ints, with two returning RT_PCB enum types.
/// </summary>
[ComVisible(true)]
[Guid("05100AA4-D623-4E95-9ABF-A35A443330C8")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IPrimRuleDependentFieldsTools

{

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetPasteMaskEnabled([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);

    int GetPasteMaskExpansion([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);

    int GetPowerPlaneClearance([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);

    RT_PCB.TPlaneConnectStyle GetPowerPlaneConnectStyle([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);

    int GetPowerPlaneReliefExpansion([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);

    int GetReliefAirGap([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);

    int GetReliefConductorWidth([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);

    int GetReliefEntries([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);

    int GetRoutingMinWidth([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);

    int GetRoutingViaWidth([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);

    int GetSolderMaskExpansion([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);

    RT_PCB.TNetTopology GetTopology([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);

}
/// <summary>
/// Product feature queries are split into two separate objects, one returned by PCB() and one by
/// EDA().
/// </summary>
[ComVisible(true)]
[Guid("39A80F69-503A-4CE4-90DC-5E17D6AAFB5B")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IProductFeatures

{

    [return: MarshalAs(UnmanagedType.Interface)]
    IPCBProductFeatures PCB();

    [return: MarshalAs(UnmanagedType.Interface)]
    IEDAProductFeatures EDA();
}
[ComVisible(true)]
[Guid("BBEA36C3-FF99-4BD5-9A22-27011BCE7E19")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IRuleTools

{

    /// <summary>
    /// Looks up a single rule of the requested kind that applies to the one given primitive.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    Rule_Abstract_intf.IRuleImplementation GetUnaryRuleForPrimitive([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive, RT_PCB.TRuleKind argRuleKind);
}
[ComVisible(true)]
[Guid("BC074EDA-D51B-4A2C-B19D-19EB3B2F0A30")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface ISharedUnionTools

{

    [return: MarshalAs(UnmanagedType.Interface)]
    RT_PCB.IPCB_SharedUnion GetOrCreateSharedUnionByID(int argID);

    /// <summary>
    /// Unlike GetOrCreateSharedUnionByID, this method takes a primitive rather than an integer ID.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    RT_PCB.IPCB_SharedUnion CreateSharedUnionByID([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);

    /// <summary>
    /// argOwner is marshalled as a one-byte bool, like the other flags in this file.
    /// </summary>
    void ReAssignSharedUnion(int argIndex, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive, [MarshalAs(UnmanagedType.I1)] bool argOwner);
}
/// <summary>
/// The methods of this interface are factories or accessors for the other helper interfaces. Their
/// declaration order fixes the vtable layout that native callers rely on.
/// </summary>
[ComVisible(true)]
[Guid("99BDA92B-BD7D-4D76-A0E8-6C16CDDB117B")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface ITools

{

    [return: MarshalAs(UnmanagedType.Interface)]
    IExpressionScriptVariablesTools ExpressionScriptVariablesTools();

    [return: MarshalAs(UnmanagedType.Interface)]
    ISharedUnionTools SharedUnionTools ();

    [return: MarshalAs(UnmanagedType.Interface)]
    IRuleTools RuleTools ();

    [return: MarshalAs(UnmanagedType.Interface)]
    IPrimPrimTools PrimPrimTools ();

    [return: MarshalAs(UnmanagedType.Interface)]
    IViaObjTools ViaObjTools ();

    [return: MarshalAs(UnmanagedType.Interface)]
    IPrimRuleDependentFieldsTools PrimRuleDependentFieldsTools ();

    [return: MarshalAs(UnmanagedType.Interface)]
    IASCII_StackObjectTools ASCII_StackObjectTools ();

    [return: MarshalAs(UnmanagedType.Interface)]
    ICustomPadShapeUtilsTools CustomPadShapeUtilsTools ();

    [return: MarshalAs(UnmanagedType.Interface)]
    IDataLib0Tools DataLib0Tools ();

    [return: MarshalAs(UnmanagedType.Interface)]
    ILayerObjTools LayerObjTools ();

    [return: MarshalAs(UnmanagedType.Interface)]
    ILockHelper LockHelperTools ();

    [return: MarshalAs(UnmanagedType.Interface)]
    RT_ClientServerInterface.IInternalOptions InternalOptionsTool ();

    [return: MarshalAs(UnmanagedType.Interface)]    
    RT_PCB.IPCB_SystemOptions SystemOptionsTool ();

    [return: MarshalAs(UnmanagedType.Interface)]
    RT_ClientServerInterface.IClient AgileClient ();

    /// <summary>
    /// Both strings are marshalled as BSTR, the length-prefixed COM string type. The returned
    /// report object is produced for the given title and file name.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]      
    IPCB_DesignerReport CreateReport([In,MarshalAs(UnmanagedType.BStr)] string argTitle, [In,MarshalAs(UnmanagedType.BStr)] string argFileName);

    [return: MarshalAs(UnmanagedType.Interface)]
    IGlobalPrimitives GlobalPrimitives();

  [return: MarshalAs(UnmanagedType.Interface)]
  IProductFeatures ProductFeatures ();
}
[ComVisible(true)]
[Guid("9DAD5DA4-020D-4750-A3DC-B07CB6C07CE5")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IViaObjTools

{

    [return: MarshalAs(UnmanagedType.Interface)]
    RT_PCB.IPCB_LayerSet InternalPlaneSplittersTouchVia([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);

    /// <summary>
    /// Builds an iterator over the layer keys of the given layer-to-coordinate wrapper.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    RT_PCB.IPCB_LayerIterator CreateKeyIterator([In, MarshalAs(UnmanagedType.Interface)] LayerHashWrapper_intf.ILayerToCoordWrapperImplementation argHash);

    [return: MarshalAs(UnmanagedType.Interface)]
    RT_PCB.IPCB_PadViaTemplateLink CreatePadViaTemplateLink();

    /// <summary>
    /// argFullFeatureList is marshalled as a one-byte bool. argViaStructureType selects the kind of
    /// structure to create.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    RT_PCB.IPCB_ViaStructure CreateViaStructure([MarshalAs(UnmanagedType.I1)] bool argFullFeatureList, RT_PCB.TViaStructureType argViaStructureType);
}
}
