/*
 * Declares a COM-visible contract for a cartesian grid object that native code reaches through
 * IUnknown and calls by vtable slot. Besides the wrapper, state and disposal members, it carries
 * placement, drawing, snapping and stepping members and the cartesian settings: origin, X and Y
 * steps, quadrant sizes, rotation and four quadrant flags. COM interop builds the vtable only from
 * the members an interface itself declares, in declaration order, so this listing is the binary
 * layout. Inserting, removing or reordering a member shifts every later slot for callers built
 * against it.
 */
using System;
#pragma warning disable CS0649
#pragma warning disable CS0108
#pragma warning disable CS1591
#pragma warning disable CS1573
#pragma warning disable CS1570

using System.Runtime.InteropServices;
using Melnotro.Edp.Classes;

using ContainedObject_intf;
using RT_PCB;
using RT_ParameterList;
using AbstractContainer_intf;
using Datalib0_intf;
using BaseImplementation_intf;

namespace GridsNGuides_intf
{
  /// <summary>
  /// The fixed GUID is the identity QueryInterface uses for this interface. Changing it would stop
  /// native callers from obtaining this type.
  /// </summary>
  [ComVisible(true)]
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  [Guid("7c152188-688f-5bb7-aa09-b04b5a5a4f1f")]
  public interface IMCADCartesianGridImplementation: ICartesianGridImplementation, IPlacementGridImplementation, IPlacementGuideImplementation, IContainedObjectImplementation, IBaseImplementation
  {
    /// <summary>
    /// Wrapper handles cross as raw IntPtr with no marshaling, so the runtime neither counts
    /// references on nor frees whatever they point to.
    /// </summary>
    IntPtr GetOrCreateNativeWrapper();
    void SetNativeWrapper(IntPtr argValue);
    /// <summary>
    /// Marshaling as Interface hands back a COM interface pointer for the managed object rather
    /// than a VARIANT.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    object GetOrCreateManagedWrapper();
    void SetManagedWrapper([In, MarshalAs(UnmanagedType.Interface)]object argValue);
    /// <summary>
    /// UnmanagedType.I1 sends the flag as a single byte. Without it, a COM interface method
    /// marshals bool as a two-byte VARIANT_BOOL, and a native side expecting one byte would read
    /// the wrong value.
    /// </summary>
    void DoDispose([MarshalAs(UnmanagedType.I1)]bool argDestroyNativeWrapper);
    [return: MarshalAs(UnmanagedType.Interface)]
    IContainedObjectImplementation GetProperty_LastState();
    IntPtr GetProperty_vQuadTreeNode();
    void SetProperty_vQuadTreeNode([In]IntPtr argValue);
    [return: MarshalAs(UnmanagedType.Interface)]
    IContainedObjectImplementation Replicate(TCopyMode argCopyMode);
    void CopyTo([In, MarshalAs(UnmanagedType.Interface)]IContainedObjectImplementation argP, TCopyMode argCopyMode);
    void PushSelfOnly();
    void PushState(TCopyMode argCopyMode);
    void PopState();
    void ClearLastState();
    /// <summary>
    /// The four ref ints are marshaled both ways: the caller's values go in and whatever the callee
    /// writes replaces them. C# therefore requires them to be assigned before the call.
    /// </summary>
    void GetState_BoundingRectangle(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
    TCoordRectWrapper Get_BoundingRectangle();
    void InitAfterCreation();
    uint GetProperty_Color();
    void SetProperty_Color([In]uint argValue);
    double GetProperty_Score();
    void SetProperty_Score([In]double argValue);
    double GetProperty_ScoreMult();
    void SetProperty_ScoreMult([In]double argValue);
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetProperty_IsMCADSource();
    double DistanceToPoint([In]int argX, [In]int argY);
    TCoordPointWrapper SnapPoint([In]int argX, [In]int argY);
    [return: MarshalAs(UnmanagedType.I1)]
    bool EquivalentOneOfBasePoint([In]int argX, [In]int argY);
    void MoveByXY([In]int argdX, [In]int argdY);
    /// <summary>
    /// Strings travel as BSTR. For a returned BSTR, as with GetProperty_Name, the marshaler
    /// converts it to a managed string and frees the native copy.
    /// </summary>
    void Export_ToParameters([In, MarshalAs(UnmanagedType.Interface)]IParameterList argParameters, [In, MarshalAs(UnmanagedType.BStr)]string argPrefix);
    [return: MarshalAs(UnmanagedType.I1)]
    bool Import_FromParameters([In, MarshalAs(UnmanagedType.Interface)]IParameterList argParameters, [In, MarshalAs(UnmanagedType.BStr)]string argPrefix);
    /// <summary>
    /// The parameter name argGrdiManager stands as declared; native callers bind by slot, so the
    /// name plays no part in the binary contract.
    /// </summary>
    void SetGridManager([In, MarshalAs(UnmanagedType.Interface)]IBaseImplementation argGrdiManager);
    [return: MarshalAs(UnmanagedType.Interface)]
    IPrimitiveImplementation OwnerBoard();
    void InitAfterCreation_IPlacementGridImplementation();
    TUnit GetProperty_DisplayUnit();
    void SetProperty_DisplayUnit([In]TUnit argValue);
    void SetProperty_Name([In, MarshalAs(UnmanagedType.BStr)]string argValue);
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetProperty_Name();
    uint GetProperty_Priority();
    void SetProperty_Priority([In]uint argValue);
    uint GetProperty_ColorLarge();
    void SetProperty_ColorLarge([In]uint argValue);
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetProperty_Enabled();
    void SetProperty_Enabled([MarshalAs(UnmanagedType.I1)]bool argValue);
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetProperty_ComponentGrid();
    void SetProperty_ComponentGrid([MarshalAs(UnmanagedType.I1)]bool argValue);
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetProperty_IsDefault();
    TCoordPointWrapper GetProperty_Origin();
    void SetProperty_DrawMultiplier([In]int argValue);
    int GetProperty_DrawMultiplier();
    void SetProperty_DrawMultiplierLarge([In]int argValue);
    int GetProperty_DrawMultiplierLarge();
    void SetProperty_DrawMode([In]TDrawGridMode argValue);
    TDrawGridMode GetProperty_DrawMode();
    void SetProperty_DrawModeLarge([In]TDrawGridMode argValue);
    TDrawGridMode GetProperty_DrawModeLarge();
    void SetProperty_ShowOrigin([In, MarshalAs(UnmanagedType.I1)]bool argValue);
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetProperty_ShowOrigin();
    TCoordRectWrapper GetProperty_ClipWindow();
    void SetClipWindow([In]TCoordRectWrapper argClipRect);
    void SetProperty_Origin([In]TCoordPointWrapper argValue);
    uint GetSecondaryColor();
    [return: MarshalAs(UnmanagedType.I1)]
    bool ShouldBePainted();
    /// <summary>
    /// Snap returns its result only through the two out ints, which a managed implementer must
    /// assign before returning. The input point and argCheckInsideGrid come after them, and that
    /// order must match the native signature.
    /// </summary>
    void Snap(out int argSnappedX, out int argSnappedY, [In]int argX, [In]int argY, [In, MarshalAs(UnmanagedType.I1)]bool argCheckInsideGrid);
    [return: MarshalAs(UnmanagedType.I1)]
    bool InsideGrid([In]int argX, [In]int argY);
    TCoordRectWrapper Bounds();
    [return: MarshalAs(UnmanagedType.BStr)]
    string MinorDetailsAsString();
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetStepDetailsAsString();
    /// <summary>
    /// GridDec and GridInc each pair a one-byte bool result with the same out coordinate pair as
    /// Snap and take one flag per axis.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool GridDec(out int argSnappedX, out int argSnappedY, [In]int argX, [In]int argY, [MarshalAs(UnmanagedType.I1)]bool argDecrX, [MarshalAs(UnmanagedType.I1)]bool argDecrY);
    [return: MarshalAs(UnmanagedType.I1)]
    bool GridInc(out int argSnappedX, out int argSnappedY, [In]int argX, [In]int argY, [MarshalAs(UnmanagedType.I1)]bool argIncrX, [MarshalAs(UnmanagedType.I1)]bool argIncrY);
    void TrimBounds();
    void AddCellEdgesAroundPointAsGuides([In]int argX, [In]int argY, [In, MarshalAs(UnmanagedType.Interface)]IContainerImplementation argout_GuideList);
    TCoordRectWrapper GetGridCellBoundingRectangle([In]int argX, [In]int argY);
    /// <summary>
    /// This initialiser and SetGrid take the same parameter list but occupy separate vtable slots.
    /// The four one-byte bools map in argument order to quadrants 1 through 4.
    /// </summary>
    void InitAfterCreation_ICartesianGridImplementation(TCoordPointWrapper argOrigin, double argStepX, double argStepY, int argQuadrantSizeX, int argQuadrantSizeY, double argRotation, [MarshalAs(UnmanagedType.I1)]bool argValidQuadrant1, [MarshalAs(UnmanagedType.I1)]bool argValidQuadrant2, [MarshalAs(UnmanagedType.I1)]bool argValidQuadrant3, [MarshalAs(UnmanagedType.I1)]bool argValidQuadrant4);
    /// <summary>
    /// Quadrants are addressed by an unsigned index named as 1-based, so index 1 pairs with
    /// argValidQuadrant1 of the initialiser.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetProperty_ValidQuadrant([In]uint argQuadrantIdx_1Based);
    void SetProperty_ValidQuadrant([In]uint argQuadrantIdx_1Based, [In, MarshalAs(UnmanagedType.I1)]bool argValue);
    double GetProperty_GridStepX();
    void SetProperty_GridStepX([In]double argValue);
    double GetProperty_GridStepY();
    void SetProperty_GridStepY([In]double argValue);
    int GetProperty_QuadrantSizeX();
    void SetProperty_QuadrantSizeX([In]int argValue);
    int GetProperty_QuadrantSizeY();
    void SetProperty_QuadrantSizeY([In]int argValue);
    double GetProperty_Rotation();
    void SetProperty_Rotation([In]double argValue);
    TCoordRectWrapper GetProperty_QuadRect([In]int argIndex);
    /// <summary>
    /// argGridStepMulitplier, spelled as declared, has no In attribute. For a by-value int this
    /// makes no marshaling difference.
    /// </summary>
    TCoordRectWrapper GetDrawableQuadRectangle([In]TCoordRectWrapper argQuadRect, [In]TCoordRectWrapper argnAxisAlignedClipRect, int argGridStepMulitplier);
    void SetGrid(TCoordPointWrapper argOrigin, double argStepX, double argStepY, int argQuadrantSizeX, int argQuadrantSizeY, double argRotation, [MarshalAs(UnmanagedType.I1)]bool argValidQuadrant1, [MarshalAs(UnmanagedType.I1)]bool argValidQuadrant2, [MarshalAs(UnmanagedType.I1)]bool argValidQuadrant3, [MarshalAs(UnmanagedType.I1)]bool argValidQuadrant4);
  }
}
