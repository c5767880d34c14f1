/*
 * Declares the COM interface through which managed code drives a native PCB component object. Each
 * call goes through the object's vtable, so every method here is a slot matched by its position
 * and not by its name. Interop does not merge members of inherited interfaces into a derived
 * interface's vtable, so the layout comes only from the members declared here, in order. Booleans
 * cross as single bytes and interface references as COM pointers. Strings without other marshaling
 * cross as BSTRs. Many members come as GetState_/SetState_ pairs over one value held by the native
 * object.
 */
using System;
using System.Runtime.InteropServices;
using Basic;
using RT_PCB;
using RT_Workspace;
using ViewWrapperLib_TLB;

namespace PCBInterfaces
{
    /// <summary>
    /// This is the IID callers pass to QueryInterface to obtain this interface. Changing it, or
    /// adding, removing or reordering any member below, changes the binary contract the native
    /// object must match, and calls would land in the wrong slots.
    /// </summary>
    [Guid("02D2854E-D4D0-4B91-A9E0-A97C749A4E7A")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [ComVisible(true)]
    public interface IPCB_Component3 : IPCB_Component, IPCB_Group, IPCB_Primitive
    {
        #region Unions
        /// <summary>
        /// The board comes back as a COM interface pointer that the runtime wraps in a callable
        /// wrapper, and that wrapper keeps a reference on the native object while it is alive.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_Board GetState_Board();
        TObjectId GetState_ObjectID();
        TV6_Layer GetState_Layer();
        #endregion

        #region Frequently used
        /// <summary>
        /// UnmanagedType.I1 makes the boolean cross as one byte. The default for COM interface
        /// methods is a two-byte VARIANT_BOOL, which would not match a one-byte native result.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_Selected();
        /// <summary>
        /// The parameter uses the same one-byte marshaling as the getter, so both directions of the
        /// pair agree in size.
        /// </summary>
        void SetState_Selected([MarshalAs(UnmanagedType.I1)] bool argb);
        #endregion

        #region Pre route status
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsPreRoute();
        void SetState_IsPreRoute([MarshalAs(UnmanagedType.I1)] bool argb);
        #endregion

        #region Selection memory
        /// <summary>
        /// argIndex picks one of several selection-memory slots on the native side. The valid range
        /// is not stated here, and nothing on the managed side checks it.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_InSelectionMemory(int argIndex);
        /// <summary>
        /// The value for the slot chosen by argIndex is written as a one-byte boolean, like the
        /// getter.
        /// </summary>
        void SetState_InSelectionMemory(int argIndex, [MarshalAs(UnmanagedType.I1)] bool argValue);
        #endregion

        #region Pad cache
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_PadCacheRobotFlag();
        void SetState_PadCacheRobotFlag([MarshalAs(UnmanagedType.I1)] bool argValue);
        #endregion

        #region Miscellaneous
        /// <summary>
        /// The plain Enabled flag and the Enabled_Direct and Enabled_v... flags below each have
        /// their own getter and setter. Any link between them is kept by the native object, not by
        /// this declaration.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_Enabled();
        void SetState_Enabled([MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// Every boolean getter and setter in this region carries the one-byte marshaling
        /// attribute. A new boolean member needs it too, or the native side reads or writes the
        /// wrong width.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_Enabled_Direct();
        void SetState_Enabled_Direct([MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_Enabled_vNet();
        void SetState_Enabled_vNet([MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_Enabled_vPolygon();
        void SetState_Enabled_vPolygon([MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_Enabled_vComponent();
        void SetState_Enabled_vComponent([MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_Enabled_vCoordinate();
        void SetState_Enabled_vCoordinate([MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_Enabled_vDimension();
        void SetState_Enabled_vDimension([MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_Used();
        void SetState_Used([MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_DRCError();
        void SetState_DRCError([MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_MiscFlag1();
        void SetState_MiscFlag1([MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_MiscFlag2();
        void SetState_MiscFlag2([MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_MiscFlag3();
        void SetState_MiscFlag3([MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_EnableDraw();
        void SetState_EnableDraw([MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_Moveable();
        void SetState_Moveable([MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_UserRouted();
        void SetState_UserRouted([MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_TearDrop();
        void SetState_TearDrop([MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsTenting();
        void SetState_IsTenting([MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsTenting_Top();
        void SetState_IsTenting_Top([MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsTenting_Bottom();
        void SetState_IsTenting_Bottom([MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsTestPoint_Top();
        void SetState_IsTestPoint_Top([MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsTestPoint_Bottom();
        void SetState_IsTestPoint_Bottom([MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsAssyTestPoint_Top();
        void SetState_IsAssyTestPoint_Top([MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsAssyTestPoint_Bottom();
        void SetState_IsAssyTestPoint_Bottom([MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsKeepout();
        void SetState_IsKeepout([MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_AllowGlobalEdit();
        void SetState_AllowGlobalEdit([MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_PolygonOutline();
        void SetState_PolygonOutline([MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_InBoard();
        void SetState_InBoard([MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_InPolygon();
        void SetState_InPolygon([MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_InComponent();
        void SetState_InComponent([MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_InNet();
        void SetState_InNet([MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_InCoordinate();
        void SetState_InCoordinate([MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_InDimension();
        void SetState_InDimension([MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_DrawAsPreview();
        void SetState_DrawAsPreview([MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// This getter has no matching setter in the interface.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsElectricalPrim();
        /// <summary>
        /// The board is passed as a COM interface pointer. The native side receives the raw
        /// interface, and the managed caller keeps its own reference.
        /// </summary>
        void SetState_Board([MarshalAs(UnmanagedType.Interface)] IPCB_Board argBoard);
        void SetState_Layer(TV6_Layer argLayer);
        /// <summary>
        /// String results come back as BSTRs. The marshaler copies each into a managed string and
        /// frees the native copy.
        /// </summary>
        string GetState_ObjectIDString();
        string GetState_Identifier();
        string GetState_DescriptorString();
        string GetState_DetailString();
        string GetState_UniqueId();
        string GetState_Handle();
        /// <summary>
        /// [In] means the string is marshaled only into the callee as a BSTR. Nothing is copied
        /// back, even if the native side changes its buffer.
        /// </summary>
        void SetState_UniqueID([In] string argValue);
        /// <summary>
        /// The index is a 16-bit unsigned value, so only 0 to 65535 fit. A wider int must be
        /// narrowed by the caller, and a value such as 65536 becomes 0 when cast unchecked.
        /// </summary>
        ushort GetState_Index();
        void SetState_Index(ushort argIndex);
        int GetState_UnionIndex();
        void SetState_UnionIndex(int argValue);
        /// <summary>
        /// The plane connect style and the relief, mask and clearance values after it are read-only
        /// here. No setters for them appear in this interface.
        /// </summary>
        TPlaneConnectStyle GetState_PowerPlaneConnectStyle();
        int GetState_ReliefConductorWidth();
        int GetState_ReliefEntries();
        int GetState_ReliefAirGap();
        int GetState_PasteMaskExpansion();
        int GetState_SolderMaskExpansion();
        int GetState_PowerPlaneClearance();
        int GetState_PowerPlaneReliefExpansion();
        /// <summary>
        /// Each of these getters returns an interface pointer for a related object. How a missing
        /// relation is reported is decided by the native side.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_Net GetState_Net();
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_Component GetState_Component();
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_Polygon GetState_Polygon();
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_Coordinate GetState_Coordinate();
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_Dimension GetState_Dimension();
        TViewableObjectID GetState_ViewableObjectID();
        /// <summary>
        /// These setters take the related object as a COM interface pointer, matching the getters
        /// above in type.
        /// </summary>
        void SetState_Net([MarshalAs(UnmanagedType.Interface)] IPCB_Net argValue);
        void SetState_Component([MarshalAs(UnmanagedType.Interface)] IPCB_Component argValue);
        void SetState_Polygon([MarshalAs(UnmanagedType.Interface)] IPCB_Polygon argValue);
        void SetState_Coordinate([MarshalAs(UnmanagedType.Interface)] IPCB_Coordinate argValue);
        void SetState_Dimension([MarshalAs(UnmanagedType.Interface)] IPCB_Dimension argValue);
        /// <summary>
        /// The address comes back as a bare IntPtr, so the runtime does no reference counting or
        /// lifetime tracking for it. Whatever it points at stays under native ownership.
        /// </summary>
        IntPtr I_ObjectAddress();
        #endregion

        #region Region and drawing level
        /// <summary>
        /// TCoordRect is returned by value, so each call hands back a fresh copy. Editing it does
        /// not change the component.
        /// </summary>
        TCoordRect BoundingRectangle();
        TCoordRect BoundingRectangleForSelection();
        TCoordRect BoundingRectangleForPainting();
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsHidden();
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsFreePrimitive();
        #endregion

        #region File related
        /// <summary>
        /// The file format version is passed by value, and the one-byte result reports the answer
        /// for that version only.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsSaveable(TAdvPCBFileFormatVersion argVer);
        #endregion

        #region Primitive modification
        /// <summary>
        /// Coordinates are 32-bit ints, so positions and offsets must be expressed in whole units
        /// of the board's coordinate system.
        /// </summary>
        void MoveByXY(int argX, int argY);
        void MoveToXY(int argX, int argY);
        /// <summary>
        /// The angle is a double, unlike the int coordinates, so fractional rotations are passed
        /// through unchanged.
        /// </summary>
        void RotateBy(double argngle);
        /// <summary>
        /// argxis is an int passed next to the mirror operation kind, and both go to the native
        /// side together.
        /// </summary>
        void FlipXY(int argxis, TMirrorOperation argMirrOp);
        void Mirror(int argxis, TMirrorOperation argMirrOp);
        void SwapLayerPairs();
        void GraphicallyInvalidate();
        /// <summary>
        /// BeginModify, EndModify and CancelModify sit in three adjacent slots. Their calling order
        /// is enforced only by the native object, not by this declaration.
        /// </summary>
        void BeginModify();
        void EndModify();
        void CancelModify();
        #endregion

        #region Library-related
        /// <summary>
        /// The StringBuilder is marshaled as a writable UTF-16 buffer sized from its Capacity, and
        /// the text is copied back after the call. The caller must reserve enough capacity
        /// beforehand, or the returned text cannot be complete.
        /// </summary>
        void Export_ToParameters([MarshalAs(UnmanagedType.LPWStr)] System.Text.StringBuilder argParams);
        int RequiredParamterSpace();
        /// <summary>
        /// The V7 layer pair works alongside the TV6_Layer state above. The two layer types are
        /// separate value types and are not converted here.
        /// </summary>
        void SetState_V7Layer(TV7_Layer argL);
        TV7_Layer GetState_V7Layer();
        #endregion

        #region Miscellaneous
        TCoordRect BoundingRectangleChildren();
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_Primitive Replicate();
        /// <summary>
        /// Eight positional arguments of mixed types (one-byte bool, uint color, float and int
        /// values) must match the native signature exactly. Swapping an int and a float would pass
        /// wrong bits without any error.
        /// </summary>
        void SetState_Preview([MarshalAs(UnmanagedType.I1)] bool argEnable, uint argColor, float argOpacity, int argz, int argHeight, float argsx, float argsy, float argSZ);
        #endregion

        #region Unions
        /// <summary>
        /// The X and Y locations are 32-bit ints, read and written separately. Moving a component
        /// by setting both takes two calls.
        /// </summary>
        int GetState_XLocation();
        int GetState_YLocation();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_PrimitiveLock();
        /// <summary>
        /// Layer-used state is queried and set for one TV6_Layer at a time.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_LayerUsed(TV6_Layer argL);
        void SetState_XLocation(int argX);
        void SetState_YLocation(int argY);
        void SetState_PrimitiveLock([MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetState_LayerUsed(TV6_Layer argL, [MarshalAs(UnmanagedType.I1)] bool argValue);
        #endregion

        #region Container handling
        /// <summary>
        /// The container calls below operate on the child primitives the component holds.
        /// </summary>
        void FreePrimitives();
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_Primitive GetPrimitiveAt(int argI, TObjectId argObjectId);
        int GetPrimitiveCount(TObjectSet argObjectSet);
        /// <summary>
        /// Both sizing calls return a one-byte success flag rather than throwing, so callers must
        /// check the result.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool SetState_XSizeYSize();
        [return: MarshalAs(UnmanagedType.I1)]
        bool FastSetState_XSizeYSize();
        void SetState_LayersUsedArray();
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_GroupIterator GroupIterator_Create();
        /// <summary>
        /// The iterator is passed by ref, so the native side gets the address of the caller's
        /// variable and may overwrite it. Callers should treat the variable as changed after the
        /// call.
        /// </summary>
        void GroupIterator_Destroy([MarshalAs(UnmanagedType.Interface)] ref IPCB_GroupIterator argIterator);
        /// <summary>
        /// Add and remove take the child as a COM interface pointer. The managed wrapper of the
        /// child remains usable in managed code after either call.
        /// </summary>
        void AddPCBObject([MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argPCBObject);
        void RemovePCBObject([MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argPCBObject);
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_Primitive ReplicateWithChildren();
        #endregion

        #region Footprint specific
        /// <summary>
        /// The channel offset is unsigned 32-bit, so a negative int cast to it wraps to a large
        /// positive value.
        /// </summary>
        uint GetState_ChannelOffset();
        TComponentKind GetState_ComponentKind();
        /// <summary>
        /// Name and comment come back as text primitive interfaces, not strings. Changes to them go
        /// through those objects.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_Text GetState_Name();
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_Text GetState_Comment();
        string GetState_Pattern();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_NameOn();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_CommentOn();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_LockStrings();
        int GetState_GroupNum();
        /// <summary>
        /// Rotation is a double, so exact comparisons against values read back may fail by
        /// rounding.
        /// </summary>
        double GetState_Rotation();
        /// <summary>
        /// Height is an int, like the other board dimensions in this interface.
        /// </summary>
        int GetState_Height();
        TTextAutoposition GetState_NameAutoPos();
        TTextAutoposition GetState_CommentAutoPos();
        string GetState_SourceDesignator();
        string GetState_SourceUniqueId();
        string GetState_SourceHierarchicalPath();
        string GetState_SourceFootprintLibrary();
        string GetState_SourceComponentLibrary();
        string GetState_SourceLibReference();
        string GetState_SourceDescription();
        string GetState_FootprintDescription();
        string GetState_DefaultPCB3DModel();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsBGA();
        TCoordRect BoundingRectangleNoNameComment();
        TCoordRect BoundingRectangleNoNameCommentForSignals();
        void SetState_ChannelOffset(uint argValue);
        void SetState_ComponentKind(TComponentKind argValue);
        void SetState_Pattern(string argValue);
        void SetState_NameOn([MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetState_CommentOn([MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetState_LockStrings([MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetState_GroupNum(int argValue);
        void SetState_Rotation(double argValue);
        void SetState_Height(int argValue);
        void SetState_NameAutoPos(TTextAutoposition argValue);
        void SetState_CommentAutoPos(TTextAutoposition argValue);
        void SetState_SourceDesignator(string argValue);
        void SetState_SourceUniqueId(string argValue);
        void SetState_SourceHierarchicalPath(string argValue);
        void SetState_SourceFootprintLibrary(string argValue);
        void SetState_SourceComponentLibrary(string argValue);
        void SetState_SourceLibReference(string argValue);
        void SetState_SourceDescription(string argValue);
        void SetState_FootprintDescription(string argValue);
        void SetState_DefaultPCB3DModel(string argValue);
        /// <summary>
        /// The two autoposition changers return one-byte success flags instead of void, unlike the
        /// SetState_ autoposition setters above.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool ChangeNameAutoposition(TTextAutoposition argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool ChangeCommentAutoposition(TTextAutoposition argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool SetState_XSizeYSize_IPCB_Component();
        /// <summary>
        /// The pivot is given in int coordinates and the angle as a double, matching the separate
        /// RotateBy and MoveToXY slots.
        /// </summary>
        void RotateAroundXY(int argX, int argY, double argngle);
        void FlipComponent();
        void Rebuild();
        /// <summary>
        /// The pad is looked up by a BSTR name and returned as a generic primitive interface.
        /// Callers query it for a more specific interface if needed.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_Primitive Getstate_PadByName(string argS);
        [return: MarshalAs(UnmanagedType.I1)]
        bool LoadCompFromLibrary();
        /// <summary>
        /// The StringBuilder parameter follows the same buffer rules as Export_ToParameters:
        /// capacity set by the caller, and contents copied back after the call.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool LoadFromLibrary([MarshalAs(UnmanagedType.LPWStr)] System.Text.StringBuilder argParams);
        void AutoPosition_NameComment();
        void SetState_EnablePinSwapping([MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetState_EnablePartSwapping([MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_EnablePinSwapping();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_EnablePartSwapping();
        string GetState_SourceCompDesignItemID();
        void SetState_SourceCompDesignItemID(string argValue);
        void SetState_FPGADisplayMode(TFPGADisplayMode argValue);
        TFPGADisplayMode GetState_FPGADisplayMode();
        void AutoPosition_NameComment_APILike();
        void ChangeAutopositionNameComment();
        /// <summary>
        /// argI selects one axis. GetState_AxisCount gives the number of axes, and ClearAxes
        /// empties the set that AddAxis grows.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_Axis GetState_Axis(int argI);
        int GetState_AxisCount();
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_Axis AddAxis();
        void ClearAxes();
        /// <summary>
        /// The displacement is a raw pointer passed through unchanged. If it points into managed
        /// memory, that memory must stay pinned for the whole call.
        /// </summary>
        void Displace([In] IntPtr argDisplacement);
        void ResetDisplacement();
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsConfigurableFootprint();
        string GetState_FootprintConfiguratorName();
        void SetState_FootprintConfiguratorName(string argValue);
        /// <summary>
        /// The encoded parameter string is passed through as an opaque BSTR, and no encoding or
        /// decoding happens on the managed side.
        /// </summary>
        string GetState_FootprintConfigurableParameters_Encoded();
        void SetState_FootprintConfigurableParameters_Encoded(string argValue);
        /// <summary>
        /// The vault, item and revision identifiers are set and read as separate strings, with no
        /// format check on the managed side.
        /// </summary>
        void SetState_VaultGUID(string argValue);
        void SetState_ItemGUID(string argValue);
        void SetState_ItemRevisionGUID(string argValue);
        string GetState_VaultGUID();
        string GetState_ItemGUID();
        string GetState_ItemRevisionGUID();
        void SetState_FlippedOnLayer([MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_FlippedOnLayer();
        void SetState_JumpersVisible([MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_JumpersVisible();
        /// <summary>
        /// The full path crosses as a BSTR, and the one-byte result reports whether the save
        /// succeeded.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool SaveModelToFile(string argFullPath);
        [return: MarshalAs(UnmanagedType.I1)]
        bool SaveModelToFileAsPart(string argFullPath);
        void SetComponentPositionFrom([MarshalAs(UnmanagedType.Interface)] IPCB_Component argSource);
        void ShowLibraryInExplorer();
        /// <summary>
        /// The target document is passed as a COM interface pointer, and the result is a one-byte
        /// success flag.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool SaveModelToOccDoc([MarshalAs(UnmanagedType.Interface)] IOCCDocument argOccDoc);
        string GetState_ModelHash();
        [return: MarshalAs(UnmanagedType.I1)]
        bool ReferencePointOutsideArea();
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsFitted();
        string GetState_PackageSpecificHash();
        /// <summary>
        /// The other component is passed in only, as a COM interface pointer, and the result is a
        /// one-byte boolean.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsPackageEqual([In, MarshalAs(UnmanagedType.Interface)] IPCB_Component argComp);
        /// <summary>
        /// This variant adds a TPackageCompareOptionSet passed by value to control the comparison.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsPackageEqualEx([In, MarshalAs(UnmanagedType.Interface)] IPCB_Component argComp, TPackageCompareOptionSet argOptions);
        /// <summary>
        /// The component info comes back as a COM interface pointer wrapped by the runtime.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCBComponentInfo GetPCBComponentInfo();
        /// <summary>
        /// As the last slot, this member marks the end of the vtable layout. A new member added
        /// after it extends the contract, and one inserted earlier shifts every later slot.
        /// </summary>
        string GetState_SourceUniqueId_WithoutVariants();
        #endregion
    }
}
