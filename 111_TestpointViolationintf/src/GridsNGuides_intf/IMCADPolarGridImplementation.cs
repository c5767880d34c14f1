/*
 * Declares the polar counterpart of the cartesian grid contract, likewise COM-visible and reached
 * through IUnknown. The shared wrapper, state, placement, drawing and snapping members repeat in
 * the same order. They are followed by the polar settings (origin, angular and radial steps,
 * minimum and maximum radius, start and end angle) and conversions between X/Y coordinates and
 * angle/radius. The vtable follows declaration order, so the sequence itself is part of the binary
 * contract.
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
  /// Its own GUID keeps this interface distinct from the cartesian one under QueryInterface, even
  /// though their leading members match.
  /// </summary>
  [ComVisible(true)]
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  [Guid("8784c595-2e90-5cca-9710-eb4aad74b761")]
  public interface IMCADPolarGridImplementation: IPolarGridImplementation, IPlacementGridImplementation, IPlacementGuideImplementation, IContainedObjectImplementation, IBaseImplementation
  {
    IntPtr GetOrCreateNativeWrapper();
    void SetNativeWrapper(IntPtr argValue);
    [return: MarshalAs(UnmanagedType.Interface)]
    object GetOrCreateManagedWrapper();
    void SetManagedWrapper([In, MarshalAs(UnmanagedType.Interface)]object argValue);
    /// <summary>
    /// DoDispose's flag crosses as one byte via I1; left at the default, it would be a two-byte
    /// VARIANT_BOOL.
    /// </summary>
    void DoDispose([MarshalAs(UnmanagedType.I1)]bool argDestroyNativeWrapper);
    [return: MarshalAs(UnmanagedType.Interface)]
    IContainedObjectImplementation GetProperty_LastState();
    /// <summary>
    /// The quad-tree node is exchanged as a raw IntPtr, so the runtime does no conversion or
    /// lifetime tracking for it.
    /// </summary>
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
    /// The ref ints of GetState_BoundingRectangle go in with the caller's values and come back with
    /// the callee's. Get_BoundingRectangle instead returns a TCoordRectWrapper.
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
    void Export_ToParameters([In, MarshalAs(UnmanagedType.Interface)]IParameterList argParameters, [In, MarshalAs(UnmanagedType.BStr)]string argPrefix);
    [return: MarshalAs(UnmanagedType.I1)]
    bool Import_FromParameters([In, MarshalAs(UnmanagedType.Interface)]IParameterList argParameters, [In, MarshalAs(UnmanagedType.BStr)]string argPrefix);
    /// <summary>
    /// argGrdiManager is kept as spelled; native callers bind by slot, not by parameter name.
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
    /// Snap writes its answer only to the out pair. The input point and the one-byte
    /// argCheckInsideGrid flag follow them in the argument list, matching the native order.
    /// </summary>
    void Snap(out int argSnappedX, out int argSnappedY, [In]int argX, [In]int argY, [In, MarshalAs(UnmanagedType.I1)]bool argCheckInsideGrid);
    [return: MarshalAs(UnmanagedType.I1)]
    bool InsideGrid([In]int argX, [In]int argY);
    TCoordRectWrapper Bounds();
    [return: MarshalAs(UnmanagedType.BStr)]
    string MinorDetailsAsString();
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetStepDetailsAsString();
    [return: MarshalAs(UnmanagedType.I1)]
    bool GridDec(out int argSnappedX, out int argSnappedY, [In]int argX, [In]int argY, [MarshalAs(UnmanagedType.I1)]bool argDecrX, [MarshalAs(UnmanagedType.I1)]bool argDecrY);
    [return: MarshalAs(UnmanagedType.I1)]
    bool GridInc(out int argSnappedX, out int argSnappedY, [In]int argX, [In]int argY, [MarshalAs(UnmanagedType.I1)]bool argIncrX, [MarshalAs(UnmanagedType.I1)]bool argIncrY);
    void TrimBounds();
    void AddCellEdgesAroundPointAsGuides([In]int argX, [In]int argY, [In, MarshalAs(UnmanagedType.Interface)]IContainerImplementation argout_GuideList);
    TCoordRectWrapper GetGridCellBoundingRectangle([In]int argX, [In]int argY);
    /// <summary>
    /// The polar initialiser takes angles and radii as doubles and the origin as a
    /// TCoordPointWrapper. Unlike the cartesian initialiser, it has no quadrant flags.
    /// </summary>
    void InitAfterCreation_IPolarGridImplementation(TCoordPointWrapper argOrigin, double argAngularStep, double argRadialStep, double argMinRadius, double argMaxRadius, double argStartAngle, double argEndAngle);
    void SetProperty_MaxRadius([In]double argValue);
    double GetProperty_MaxRadius();
    void SetProperty_RadialStep([In]double argValue);
    double GetProperty_RadialStep();
    void SetProperty_EndAngle([In]double argValue);
    double GetProperty_EndAngle();
    void SetProperty_StartAngle([In]double argValue);
    double GetProperty_StartAngle();
    void SetProperty_AngularStep([In]double argValue);
    double GetProperty_AngularStep();
    double GetProperty_MinRadius();
    void SetProperty_MinRadius([In]double argValue);
    /// <summary>
    /// The angle comes back as a double but the radius as an int, the same type AngleRadiusToCoord
    /// accepts, so the two conversions exchange radius in integer units.
    /// </summary>
    double CoordToAngle([In]int argX, [In]int argY);
    int CoordToRadius([In]int argX, [In]int argY);
    /// <summary>
    /// The reverse conversion reports X and Y through out ints; the angle parameter keeps its
    /// declared name argngle.
    /// </summary>
    void AngleRadiusToCoord([In]double argngle, [In]int argRadius, out int argOutX, out int argOutY);
  }
}
