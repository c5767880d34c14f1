namespace GridManager_intf;

// Interface: IGridManagerPcbLibImplementation
using System;
using System.Runtime.InteropServices;
using BaseImplementation_intf;
using Datalib0_intf;
using GridsNGuides_intf;
using RT_ParameterList;
using RT_PCB;
using xPCBTypes;

/// <summary>
/// COM contract for the grid and guide manager used by the library editor. Method order is the
/// vtable layout, so members must not be reordered, inserted or removed without updating the native
/// side. InterfaceIsIUnknown means callers bind early through this layout only, with no IDispatch
/// fallback.
/// </summary>
[ComVisible(true)]
[Guid("10509e16-07fb-5316-a7eb-753621ab142d")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IGridManagerPcbLibImplementation : IGridManagerImplementation, IBaseImplementation
{
    //IGridManagerPcbLibImplementation (native) object pointer
    IntPtr GetOrCreateNativeWrapper();

    //IGridManagerPcbLibImplementation (native) object pointer
    void SetNativeWrapper(IntPtr argValue);

    //IGridManagerPcbLibImplementation (managed) object reference
    [return: MarshalAs(UnmanagedType.Interface)]
    object GetOrCreateManagedWrapper();

    //IGridManagerPcbLibImplementation (managed) object reference
    void SetManagedWrapper([In, MarshalAs(UnmanagedType.Interface)] object argValue);

    //Destructor: MUST be called explicitly by client app; destroys its own COM wrapper by default; otherwise
    //if argDestroyNativeWrapper is false, it is left to the caller to control Release()
    void DoDispose([MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper);

    //Initializes the manager with the passed board primitive
    void InitAfterCreation([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argBoardPrim);

    //Adds a new cartesian grid to the manager
    [return: MarshalAs(UnmanagedType.Interface)]
    ICartesianGridImplementation AddCartesianGrid();

    //Adds a new polar grid to the manager
    [return: MarshalAs(UnmanagedType.Interface)]
    IPolarGridImplementation AddPolarGrid();

    //Adds a new horizontal guide to the manager
    [return: MarshalAs(UnmanagedType.Interface)]
    IPlacementGuideLineImplementation AddHorizontalGuide(
        [In] int argY,
        [MarshalAs(UnmanagedType.I1)] bool argStaticGuide,
        [In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argSource);

    //Adds a new vertical guide to the manager
    [return: MarshalAs(UnmanagedType.Interface)]
    IPlacementGuideLineImplementation AddVerticalGuide(
        [In] int argX,
        [MarshalAs(UnmanagedType.I1)] bool argStaticGuide,
        [In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argSource);

    //Adds a new +45 degree guide to the manager
    [return: MarshalAs(UnmanagedType.Interface)]
    IPlacementGuideLineImplementation AddPlus45DegreeGuide(
        [In] int argX,
        [In] int argY,
        [MarshalAs(UnmanagedType.I1)] bool argStaticGuide,
        [In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argSource);

    //Adds a new -45 degree guide to the manager
    [return: MarshalAs(UnmanagedType.Interface)]
    IPlacementGuideLineImplementation AddMinus45DegreeGuide(
        [In] int argX,
        [In] int argY,
        [MarshalAs(UnmanagedType.I1)] bool argStaticGuide,
        [In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argSource);

    //Adds a new circular guide to the manager
    void AddCircularGuide(
        [In] int argCx,
        [In] int argCy,
        [In] int argRadius,
        [In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argSource);

    //Adds a new angular guide to the manager
    [return: MarshalAs(UnmanagedType.Interface)]
    IPlacementGuideImplementation AddAngularGuide(
        [In] int argCx,
        [In] int argCy,
        [In] int argRadius,
        double argStartAngle,
        double argEndAngle,
        [MarshalAs(UnmanagedType.I1)] bool argStaticGuide,
        [In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argSource);

    //Adds a new guide to the manager
    void AddGuide([In, MarshalAs(UnmanagedType.Interface)] IPlacementGuideImplementation argGuide);

    //Adds a new linear guide with origin as one point on the line and its slope
    void AddLinearGuide([In] int argX, [In] int argY, double argSlope);

    //Adds a new linear guide with origin as one point and another one on the line
    void AddLinearGuide([In] int argX1, [In] int argY1, [In] int argX2, [In] int argY2);

    //Adds a new polygonal guide to the manager considering the argOwnedPolygon is the owner
    [return: MarshalAs(UnmanagedType.Interface)]
    IPlacementGuideImplementation AddPolygonalGuide([In, MarshalAs(UnmanagedType.Interface)] IPCB_GeometricPolygon argOwnedPolygon);

    //Adds a new snap point to the manager
    [return: MarshalAs(UnmanagedType.Interface)]
    IPlacementGuideSnapPointImplementation AddSnapPoint(
        [In] int argX,
        [In] int argY,
        [MarshalAs(UnmanagedType.I1)] bool argStaticGuide,
        [In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argSource);

    //Adds a new custom grid to the manager
    void AddGrid([In, MarshalAs(UnmanagedType.Interface)] IPlacementGridImplementation argGrid);

    //Deletes the passed grid from manager, returns true if successful
    [return: MarshalAs(UnmanagedType.I1)]
    bool DeleteGrid([In, MarshalAs(UnmanagedType.Interface)] IPlacementGridImplementation argGrid);

    //Deletes the passed guide from manager, returns true if successful
    [return: MarshalAs(UnmanagedType.I1)]
    bool DeleteGuide([In, MarshalAs(UnmanagedType.Interface)] IPlacementGuideImplementation argGuide);

    //Deletes all guides, both static and dynamic from the manager
    void DeleteAllGuides();

    //Deletes all grids from the manager
    void DeleteAllGrids();

    //Finds a custom grid with priority lower than that of the passed grid
    [return: MarshalAs(UnmanagedType.Interface)]
    IPlacementGridImplementation FindLowerPriorityCustomGrid([In, MarshalAs(UnmanagedType.Interface)] IPlacementGridImplementation argGrid);

    //Finds a custom grid with priority higher than that of the passed grid
    [return: MarshalAs(UnmanagedType.Interface)]
    IPlacementGridImplementation FindHigherPriorityCustomGrid([In, MarshalAs(UnmanagedType.Interface)] IPlacementGridImplementation argGrid);

    //Gets whether the passed grid can be incremented in its priority
    [return: MarshalAs(UnmanagedType.I1)]
    bool CanIncrementGridPriority([In, MarshalAs(UnmanagedType.Interface)] IPlacementGridImplementation argGrid);

    //Increments the priority for the passed grid, returns true if successful
    [return: MarshalAs(UnmanagedType.I1)]
    bool IncrementGridPriority([In, MarshalAs(UnmanagedType.Interface)] IPlacementGridImplementation argGrid);

    //Gets whether the passed grid can be decremented in its priority
    [return: MarshalAs(UnmanagedType.I1)]
    bool CanDecrementGridPriority([In, MarshalAs(UnmanagedType.Interface)] IPlacementGridImplementation argGrid);

    //Decrements the priority for the passed grid, returns true if successful
    [return: MarshalAs(UnmanagedType.I1)]
    bool DecrementGridPriority([In, MarshalAs(UnmanagedType.Interface)] IPlacementGridImplementation argGrid);

    //Adds a MCAD cartesian grid to the manager
    [return: MarshalAs(UnmanagedType.Interface)]
    ICartesianGridImplementation AddMCADCartesianGrid();

    //Adds a MCAD polar grid to the manager
    [return: MarshalAs(UnmanagedType.Interface)]
    IPolarGridImplementation AddMCADPolarGrid();

    //Deletes all MCAD grids from the manager
    void DeleteAllMCADGrids();

    //Resets the placement manager. Removes all static and dynamic guides. Also resets the manual guide association
    void Reset();

    //Removes all dynamic guides
    void ClearDynamicGuides();

    //Removes all static guides that are associated with the passed primitive
    void RemoveAssociatedGuide([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPrimitive);

    //Returns PlacementGuides_Iterator interface that enables iterating through all guides in the manager
    //The argument specifies if the default grids are to be considered in the iteration or not
    [return: MarshalAs(UnmanagedType.Interface)]
    IPlacementGuides_IteratorImplementation CreateGuidesIterator([MarshalAs(UnmanagedType.I1)] bool argIncludeDefaultGrids);

    //Gets whether manual guides are used with current highlighted primitives
    [return: MarshalAs(UnmanagedType.I1)]
    bool HasManualGuides();

    //Attempts to snap the input X and Y, using the Grid Manager's current set of grids and guides:
    //If regridding occurred, the output X & Y give the snapped co-ordinates and the method
    //returns true. The output enum value argCursorOnHotSpotKind provides information regarding
    //resultant cursor position vs nearest and compatible primitive's hot spot.
    //If the client does not want regridding attempted, (e.g. if the cursor is currently at its
    //destination location), the method will return false and the output X & Y parameters will
    //not be modified.
    [return: MarshalAs(UnmanagedType.I1)]
    bool RegridCursor(
        ref int argCursorX,
        ref int argCursorY,
        ref TCursorOnHotSpotKind argCursorOnHotSpotKind,
        [In] TV7_LayerWrapper argCurrentLayer,
        [In, MarshalAs(UnmanagedType.Interface)] IPCB_LayerSet argSearchLayerSet,
        [In, MarshalAs(UnmanagedType.Interface)] object argHotSpots,
        [In, MarshalAs(UnmanagedType.I1)] bool argNeedObjectSnap,
        [In, MarshalAs(UnmanagedType.I1)] bool argObjectSnapEnabled);

    //Regrids the passed coordinates based on the input parameters
    void SnapCoordinatesToGrid(out int argSnappedCursorX, out int argSnappedCursorY, [In] int argX, [In] int argY,
        [In] TV7_LayerWrapper argCurrentLayer, [In, MarshalAs(UnmanagedType.Interface)] IPCB_LayerSet argSearchLayerSet);

    //Exports all grids & guides information to the passed ParmeterList
    void Export_ToParameters([In, MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);

    //Sets grids & guides information (i.e. imports from) from the passed ParameterList
    void Import_FromParameters([In, MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);

    //Returns the grid that applies for pointer positioning at the passed x and y co-ordinates
    [return: MarshalAs(UnmanagedType.Interface)]
    IPlacementGridImplementation FindApplicableGrid([In] int argX, [In] int argY, [In] TV7_LayerWrapper argCurrentLayer);

    //Performs the grid-up function and returns true if successful
    [return: MarshalAs(UnmanagedType.I1)]
    bool GridUp(ref int argX, ref int argY, [In] TV7_LayerWrapper argCurrentLayer, [In] int argMoveCount);

    //Performs the grid-down function and returns true if successful
    [return: MarshalAs(UnmanagedType.I1)]
    bool GridDown(ref int argX, ref int argY, [In] TV7_LayerWrapper argCurrentLayer, [In] int argMoveCount);

    //Performs the grid-left function and returns true if successful
    [return: MarshalAs(UnmanagedType.I1)]
    bool GridLeft(ref int argX, ref int argY, [In] TV7_LayerWrapper argCurrentLayer, [In] int argMoveCount);

    //Performs the grid-right function and returns true if successful
    [return: MarshalAs(UnmanagedType.I1)]
    bool GridRight(ref int argX, ref int argY, [In] TV7_LayerWrapper argCurrentLayer, [In] int argMoveCount);

    //Gets whether the passed feature size would be below display threshold
    [return: MarshalAs(UnmanagedType.I1)]
    bool IsBelowDisplayThreshold(double argFeatureSizeCoord, int argThresholdSizePixel);

    //Coverts Pixel Measure to Coord
    int PixelSizeToCoordSize(int argFeatureSizePixel);

    //Coverts Coord Measure to Pixel
    int CoordSizeToPixelSize(int argFeatureSizeCoord);

    //Resolves the collision of priorities
    void ResolveGridPriorities();

    //Gets current value of the FStatusLineString property
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetProperty_FStatusLineStringDirect();

    //Gets current value of the FDefaultBoardGrid property
    [return: MarshalAs(UnmanagedType.Interface)]
    IDefaultBoardGridProxyImplementation GetProperty_FDefaultBoardGridDirect();

    //Gets current value of the FComponentActionMode property
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetProperty_FComponentActionModeDirect();

    //Sets current value of the FComponentActionMode property
    void SetProperty_FComponentActionModeDirect([In, MarshalAs(UnmanagedType.I1)] bool argValue);

    //Gets current value of the FStateID property
    int GetProperty_FStateIDDirect();

    //Gets the owner board primitive
    [return: MarshalAs(UnmanagedType.Interface)]
    IPrimitiveImplementation OwnerBoard();

    //Gets grid step size for currently active units
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetGridStepString();

    //Gets whether the passed grid is applicable and visible
    [return: MarshalAs(UnmanagedType.I1)]
    bool GridIsApplicableAndVisible([In, MarshalAs(UnmanagedType.Interface)] IPlacementGridImplementation argGrid);

    //Increments the grid manager state id, client use only
    void NextStateID();

    //Begins update, client use only
    void BeginUpdate();

    //Releases Update, client use only
    void EndUpdate();

    /// <summary>
    /// Library-editor counterpart of InitAfterCreation. It takes the same board primitive and
    /// exists under its own name because COM interfaces cannot overload by signature. Both live in
    /// one vtable, so keep the two distinct and in place.
    /// </summary>
    void InitAfterCreation_IGridManagerPcbLibImplementation([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argBoardPrim);

    /// <summary>
    /// Reports whether the passed grid or guide is marked as belonging to the component rather than
    /// the library. The flag picks which of the component or library import and export pairs below
    /// it travels with. The parameter is typed as a guide even though it is named as a grid.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool IsLibComponentGridnGuide([In, MarshalAs(UnmanagedType.Interface)] IPlacementGuideImplementation argGrid);

    /// <summary>
    /// Marks or unmarks a grid or guide as component-owned. This changes which of the component or
    /// library import and export methods will carry it from then on. Flip the flag before
    /// exporting, not after, or the item goes to the wrong list.
    /// </summary>
    void SetIsLibComponentGridnGuide([In, MarshalAs(UnmanagedType.Interface)] IPlacementGuideImplementation argGrid, [MarshalAs(UnmanagedType.I1)] bool argSetAsComponetGridnGuide);

    /// <summary>
    /// Imports only the component-owned grids and guides from the parameter list. It is the reverse
    /// of Export_ToParametersComponetGridsnGuides, and both must read and write the same keys.
    /// </summary>
    void Import_FromParametersComponetGridsnGuides([In, MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);

    /// <summary>
    /// Imports only the library-level grids and guides, the reverse of
    /// Export_ToParametersLibraryGridsnGuides. Keep it separate from the component import so that
    /// each set can be restored on its own.
    /// </summary>
    void Import_FromParametersLibraryGridsnGuides([In, MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);

    /// <summary>
    /// Writes only the grids and guides whose component flag is set. The identifier spelling is
    /// part of the binary contract, so renaming it breaks existing native callers.
    /// </summary>
    void Export_ToParametersComponetGridsnGuides([In, MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);

    /// <summary>
    /// Writes only the library-level grids and guides. Pair it with
    /// Import_FromParametersLibraryGridsnGuides when saving and restoring library settings.
    /// </summary>
    void Export_ToParametersLibraryGridsnGuides([In, MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
}

// Interface: IPlacementGuides_IteratorImplementation
[ComVisible(true)]
[Guid("33194bed-16dd-52ca-acc0-83a5a16049bc")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IPlacementGuides_IteratorImplementation : IBaseImplementation
{
    //IPlacementGuides_IteratorImplementation (native) object pointer
    IntPtr GetOrCreateNativeWrapper();

    //IPlacementGuides_IteratorImplementation (native) object pointer
    void SetNativeWrapper(IntPtr argValue);

    //IPlacementGuides_IteratorImplementation (managed) object reference
    [return: MarshalAs(UnmanagedType.Interface)]
    object GetOrCreateManagedWrapper();

    //IPlacementGuides_IteratorImplementation (managed) object reference
    void SetManagedWrapper([In, MarshalAs(UnmanagedType.Interface)] object argValue);

    //Destructor: MUST be called explicitly by client app; destroys its own COM wrapper by default; otherwise
    //if argDestroyNativeWrapper is false, it is left to the caller to control Release()
    void DoDispose([MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper);

    //constructs and appropriately intializes the iterator
    void InitAfterCreation([In, MarshalAs(UnmanagedType.Interface)] IGridManagerImplementation argGridManager);

    /// <summary>
    /// Overload that also decides whether the default grids take part in the iteration.
    /// CreateGuidesIterator passes its own flag straight through here. A COM vtable still gets a
    /// separate slot for each overload, so the two InitAfterCreation entries must stay in this
    /// order.
    /// </summary>
    void InitAfterCreation([In, MarshalAs(UnmanagedType.Interface)] IGridManagerImplementation argGridManager,
        [MarshalAs(UnmanagedType.I1)] bool argIncludeDefaultGrids);

    //Returns a pointer to first guide in the iteration sequence
    [return: MarshalAs(UnmanagedType.Interface)]
    IPlacementGuideImplementation First();

    //Gets the next guide in the iteration sequence
    [return: MarshalAs(UnmanagedType.Interface)]
    IPlacementGuideImplementation Next();

    //Getter Method for IncludeGrids Property
    [return: MarshalAs(UnmanagedType.I1)]
    bool GeProperty_IncludeGrids();

    //Getter Method for IncludeStaticGuides Property
    [return: MarshalAs(UnmanagedType.I1)]
    bool GeProperty_IncludeStaticGuides();

    //Getter Method for IncludeDynamicGuides Property
    [return: MarshalAs(UnmanagedType.I1)]
    bool GeProperty_IncludeDynamicGuides();

    //Setter Method for IncludeGrids Property
    void SeProperty_IncludeGrids([In, MarshalAs(UnmanagedType.I1)] bool argValue);

    //Setter Method for IncludeStaticGuides Property
    void SeProperty_IncludeStaticGuides([In, MarshalAs(UnmanagedType.I1)] bool argValue);

    //Setter Method for IncludeDynamicGuides Property
    void SeProperty_IncludeDynamicGuides([In, MarshalAs(UnmanagedType.I1)] bool argValue);
}
