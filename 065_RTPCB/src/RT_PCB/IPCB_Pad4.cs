/*
 * Declares the COM contract through which managed code drives a native pad object. No logic runs
 * in managed code: each call goes through the .NET interop marshaler to a fixed slot of the native
 * object's vtable, converting bools, strings, interface pointers and structs on the way. There are
 * no PreserveSig attributes, so every native method is taken to return an HRESULT. A failing
 * HRESULT is raised as a managed exception, and the declared C# return value arrives through a
 * hidden trailing out pointer. Getter and setter pairs share whatever state the native object
 * holds, and nothing here caches or validates values between calls.
 */
using System.Runtime.InteropServices;

namespace RT_PCB
{
    /// <summary>
    /// ComVisible exposes the type to COM. InterfaceIsIUnknown means calls bind by vtable slot, not
    /// by name through IDispatch, so there is no late binding to fall back on. The Guid is the
    /// interface ID requested through QueryInterface when a COM object is cast to this type; if it
    /// is changed, that cast asks the native object for a different interface.
    /// </summary>
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("6E7EF75F-A843-4A4F-9EDC-7C7ADC1CEC9C")]
    public interface IPCB_Pad4 : IPCB_Pad3, IPCB_Pad2, IPCB_Pad, IPCB_Primitive
    {
        /// <summary>
        /// The returned interface pointer is wrapped in a runtime callable wrapper; a null native
        /// pointer comes back as a null reference.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_Board GetState_Board();
        TObjectId GetState_ObjectID();
        TV6_Layer GetState_Layer();
        /// <summary>
        /// With I1, the bool crosses as one byte: native 0 reads as false and any nonzero byte, for
        /// example 2, reads as true. Without the attribute, a bool on a COM interface defaults to a
        /// two-byte VARIANT_BOOL, which would misread the value.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_Selected();
        /// <summary>
        /// On the way in, I1 sends true as the byte 1 and false as 0.
        /// </summary>
        void SetState_Selected([MarshalAs(UnmanagedType.I1)] bool argb);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsPreRoute();
        void SetState_IsPreRoute([MarshalAs(UnmanagedType.I1)] bool argb);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_InSelectionMemory(int argIndex);
        /// <summary>
        /// The index and the flag travel together in one call, so a caller updates one indexed
        /// entry at a time rather than a whole set.
        /// </summary>
        void SetState_InSelectionMemory(int argIndex, [MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_PadCacheRobotFlag();
        void SetState_PadCacheRobotFlag([MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_Enabled();
        void SetState_Enabled([MarshalAs(UnmanagedType.I1)] bool argValue);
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
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsElectricalPrim();
        /// <summary>
        /// The board is passed as a raw interface pointer; passing null sends a null pointer
        /// through unchanged.
        /// </summary>
        void SetState_Board([MarshalAs(UnmanagedType.Interface)] IPCB_Board argBoard);
        void SetState_Layer(TV6_Layer argLayer);
        /// <summary>
        /// Unattributed strings on a COM interface marshal as BSTR: the marshaler copies the
        /// returned BSTR into a managed string and then frees the native buffer, so the caller owns
        /// no native memory afterwards.
        /// </summary>
        string GetState_ObjectIDString();
        string GetState_Identifier();
        string GetState_DescriptorString();
        string GetState_DetailString();
        string GetState_UniqueId();
        string GetState_Handle();
        /// <summary>
        /// [In] makes the string one-way: a temporary BSTR is built for the call, and nothing the
        /// callee does to it comes back to the caller.
        /// </summary>
        void SetState_UniqueID([In] string argValue);
        /// <summary>
        /// ushort limits the index to 0 through 65535. An int such as 70000 needs an explicit cast
        /// before it can be passed to the setter, and an unchecked cast wraps it to 4464 (70000
        /// minus 65536).
        /// </summary>
        ushort GetState_Index();
        void SetState_Index(ushort argIndex);
        int GetState_UnionIndex();
        void SetState_UnionIndex(int argValue);
        TPlaneConnectStyle GetState_PowerPlaneConnectStyle();
        int GetState_ReliefConductorWidth();
        int GetState_ReliefEntries();
        int GetState_ReliefAirGap();
        int GetState_PasteMaskExpansion();
        int GetState_SolderMaskExpansion();
        int GetState_PowerPlaneClearance();
        int GetState_PowerPlaneReliefExpansion();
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
        /// <summary>
        /// The returned value is copied back by value through the hidden out slot, so later changes
        /// on the native side do not update it.
        /// </summary>
        TViewableObjectID GetState_ViewableObjectID();
        void SetState_Net([MarshalAs(UnmanagedType.Interface)] IPCB_Net argValue);
        void SetState_Component([MarshalAs(UnmanagedType.Interface)] IPCB_Component argValue);
        void SetState_Polygon([MarshalAs(UnmanagedType.Interface)] IPCB_Polygon argValue);
        void SetState_Coordinate([MarshalAs(UnmanagedType.Interface)] IPCB_Coordinate argValue);
        void SetState_Dimension([MarshalAs(UnmanagedType.Interface)] IPCB_Dimension argValue);
        /// <summary>
        /// nint is pointer-sized: 8 bytes in a 64-bit process and 4 in a 32-bit one. The result is
        /// a bare number that the garbage collector does not track and that keeps nothing alive.
        /// </summary>
        nint I_ObjectAddress();
        /// <summary>
        /// The rectangle struct is written by the callee into caller-provided memory and copied out
        /// by value, so its managed field layout must match what the native side writes.
        /// </summary>
        Basic.TCoordRect BoundingRectangle();
        Basic.TCoordRect BoundingRectangleForSelection();
        Basic.TCoordRect BoundingRectangleForPainting();
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsHidden();
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsFreePrimitive();
        /// <summary>
        /// The version argument is passed by value; the answer can differ for each value passed.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsSaveable(TAdvPCBFileFormatVersion argVer);
        void MoveByXY(int argX, int argY);
        void MoveToXY(int argX, int argY);
        void RotateBy(double argngle);
        void FlipXY(int argxis, TMirrorOperation argMirrOp);
        void Mirror(int argxis, TMirrorOperation argMirrOp);
        void SwapLayerPairs();
        void GraphicallyInvalidate();
        void BeginModify();
        void EndModify();
        void CancelModify();
        /// <summary>
        /// LPWStr on a StringBuilder makes the marshaler allocate a native wide-character buffer
        /// sized to the builder's Capacity. The callee writes into that buffer, and the text is
        /// copied back up to the first null character. The Capacity must therefore be set large
        /// enough before the call; the marshaler does not grow it.
        /// </summary>
        void Export_ToParameters([MarshalAs(UnmanagedType.LPWStr)] System.Text.StringBuilder argParams);
        int RequiredParamterSpace();
        void SetState_V7Layer(Basic.TV7_Layer argL);
        Basic.TV7_Layer GetState_V7Layer();
        Basic.TCoordRect BoundingRectangleChildren();
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_Primitive Replicate();
        /// <summary>
        /// All eight arguments are positional value types. The three float parameters are 4-byte
        /// singles, while the rotation methods elsewhere use 8-byte doubles, so values carried
        /// between them lose precision when narrowed to float.
        /// </summary>
        void SetState_Preview([MarshalAs(UnmanagedType.I1)] bool argEnable, uint argColor, float argOpacity, int argz, int argHeight, float argsx, float argsy, float argSZ);
        int GetState_XLocation();
        int GetState_YLocation();
        void SetState_XLocation(int argX);
        void SetState_YLocation(int argY);
        string GetState_PinDescriptorString();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsConnectedToPlane(TV6_Layer argLayer);
        void SetState_IsConnectedToPlane(TV6_Layer argLayer, [MarshalAs(UnmanagedType.I1)] bool argValue);
        TPadMode GetState_Mode();
        void SetState_Mode(TPadMode argMode);
        /// <summary>
        /// Size and shape queries come in per-layer forms taking a TV7_Layer and in fixed top,
        /// middle and bottom forms; both reach the same native object, so a caller mixing them
        /// reads whatever state the native side keeps for each.
        /// </summary>
        int GetState_XSizeOnLayer(Basic.TV7_Layer argL);
        int GetState_YSizeOnLayer(Basic.TV7_Layer argL);
        TShape GetState_ShapeOnLayer(Basic.TV7_Layer argL);
        int GetState_XStackSizeOnLayer(Basic.TV7_Layer argL);
        int GetState_YStackSizeOnLayer(Basic.TV7_Layer argL);
        TShape GetState_StackShapeOnLayer(Basic.TV7_Layer argL);
        int GetState_TopXSize();
        int GetState_TopYSize();
        TShape GetState_TopShape();
        int GetState_BotXSize();
        int GetState_BotYSize();
        TShape GetState_BotShape();
        int GetState_MidXSize();
        int GetState_MidYSize();
        TShape GetState_MidShape();
        string GetState_SwapID_Pad();
        string GetState_SwapID_Part();
        string GetState_SwappedPadName();
        int GetState_OwnerPart_ID();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_Plated();
        void SetState_BotShape(TShape argValue);
        void SetState_BotXSize(int argValue);
        void SetState_BotYSize(int argValue);
        void SetState_MidShape(TShape argValue);
        void SetState_MidXSize(int argValue);
        void SetState_MidYSize(int argValue);
        void SetState_TopShape(TShape argValue);
        void SetState_TopXSize(int argValue);
        void SetState_TopYSize(int argValue);
        void SetState_XStackSizeOnLayer(Basic.TV7_Layer argL, int argValue);
        void SetState_YStackSizeOnLayer(Basic.TV7_Layer argL, int argValue);
        void SetState_StackShapeOnLayer(Basic.TV7_Layer argL, TShape argValue);
        void SetState_SwapID_Pad(string argValue);
        void SetState_SwapID_Part(string argValue);
        void SetState_SwappedPadName(string argValue);
        void SetState_OwnerPart_ID(int argValue);
        void SetState_Plated([MarshalAs(UnmanagedType.I1)] bool argValue);
        int GetState_HoleSize();
        void SetState_HoleSize(int argValue);
        /// <summary>
        /// Rotation is an 8-byte double in both directions, so no precision is lost on this round
        /// trip.
        /// </summary>
        double GetState_Rotation();
        void SetState_Rotation(double argValue);
        string GetState_Name();
        void SetState_Name(string argValue);
        /// <summary>
        /// Unlike the neighbouring per-layer calls, this one and the offset calls below take a
        /// TV6_Layer rather than a Basic.TV7_Layer, so a caller needs the right layer type for each
        /// method.
        /// </summary>
        int GetState_WidthOnLayer(TV6_Layer argL);
        TV7_PadCache GetState_Cache();
        void SetState_Cache(TV7_PadCache argValue);
        TExtendedDrillType GetState_DrillType();
        TExtendedHoleType GetState_HoleType();
        int GetState_HoleWidth();
        int GetState_XPadOffsetOnLayer(TV6_Layer argL);
        int GetState_YPadOffsetOnLayer(TV6_Layer argL);
        double GetState_HoleRotation();
        void SetState_DrillType(TExtendedDrillType argDrillType);
        void SetState_HoleType(TExtendedHoleType argHoleType);
        void SetState_HoleWidth(int argHoleWidth);
        void SetState_XPadOffsetOnLayer(TV6_Layer argL, int argXOffset);
        void SetState_YPadOffsetOnLayer(TV6_Layer argL, int argYOffset);
        void SetState_HoleRotation(double argHRotation);
        Basic.TCoordRect BoundingRectangleOnLayer(TV6_Layer argLayer);
        void RotateAroundXY(int argX, int argY, double argngle);
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsPadStack();
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsSurfaceMount();
        TPlaneConnectionStyle PlaneConnectionStyleForLayer(TV6_Layer argLayer);
        void InvalidateSizeShape();
        void ValidateSizeShape();
        void ReValidateSizeShape();
        void UpdateCache();
        void InvalidateCache();
        int GetState_JumperID();
        void SetState_JumperID(int argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsVirtualPin();
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_LayerIterator DefinitionLayerIterator();
        void ClearStackSizeAndShapes();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_SolderMaskExpansionFromHoleEdge();
        void SetState_SolderMaskExpansionFromHoleEdge([MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool SolderMaskExpansionFromHoleEdgeWithRule();
        int GetState_HolePositiveTolerance();
        void SetState_HolePositiveTolerance(int argValue);
        int GetState_HoleNegativeTolerance();
        void SetState_HoleNegativeTolerance(int argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_PadViaTemplateLink GetState_TemplateLink();
        int GetState_CornerRadiusOnLayer(Basic.TV7_Layer argL);
        /// <summary>
        /// A byte return limits the value to 0 through 255; the double-valued StackCRPctEx pair
        /// further down carries a separate value with fractional precision.
        /// </summary>
        byte GetState_CRPercentageOnLayer(Basic.TV7_Layer argL);
        byte GetState_StackCRPctOnLayer(Basic.TV7_Layer argL);
        void SetState_StackCRPctOnLayer(Basic.TV7_Layer argL, byte argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_LayerIterator StackLayerIterator([MarshalAs(UnmanagedType.Interface)] IPCB_Board argBoard);
        int GetState_PinPackageLength();
        void SetState_PinPackageLength(int argValue);
        /// <summary>
        /// [In] on a by-value parameter matches the default direction, so it changes nothing in how
        /// the layer or the double is marshaled.
        /// </summary>
        double GetState_StackCRPctExOnLayer([In] Basic.TV7_Layer argLayer);
        void SetState_StackCRPctExOnLayer([In] Basic.TV7_Layer argLayer, [In] double argValue);
        int GetState_StackCRSizeOnLayer([In] Basic.TV7_Layer argLayer);
        void SetState_StackCRSizeOnLayer([In] Basic.TV7_Layer argLayer, [In] int argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_StackCRUsePercentOnLayer([In] Basic.TV7_Layer argLayer);
        /// <summary>
        /// I1 applies to the bool argument only; the layer argument beside it keeps default
        /// marshaling.
        /// </summary>
        void SetState_StackCRUsePercentOnLayer([In] Basic.TV7_Layer argLayer, [In, MarshalAs(UnmanagedType.I1)] bool argValue);
        TDaisyChainStyle GetState_DaisyChainStyle();
        void SetState_DaisyChainStyle(TDaisyChainStyle argNewValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsHoleSizeValid();
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_SplitPlane GetProperty_SplitPlanes(Basic.TV7_Layer argIntPlaneLayer);
        void SetProperty_SplitPlanes(Basic.TV7_Layer argIntPlaneLayer, [MarshalAs(UnmanagedType.Interface)] IPCB_SplitPlane argSplitPlane);
        /// <summary>
        /// The explicit BStr matches the default for strings on this interface, so the result is
        /// copied and the native buffer freed exactly as for the unattributed string getters.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_HoleString();
        int GetState_MaxXSignalLayers();
        int GetState_MaxYSignalLayers();
        int GetState_XPadOffsetAllLayers();
        void SetState_XPadOffsetAllLayers(int argNewValue);
        int GetState_YPadOffsetAllLayers();
        void SetState_YPadOffsetAllLayers(int argNewValue);
        int GetHoleXSize();
        int GetHoleYSize();
        /// <summary>
        /// The high bits travel as an unsigned 16-bit value; widening it into an int on the managed
        /// side preserves every bit pattern from 0 to 65535.
        /// </summary>
        ushort GetState_MultiLayerHighBits();
        void SetState_MultiLayerHighBits(ushort argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsHoleStraddling(Basic.TV7_Layer argLayer);
        void SetState_IsHoleStraddling(Basic.TV7_Layer argLayer, [MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_BoardRegion GetState_BoardRegion();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsPadRemoved(Basic.TV7_Layer argLayer);
        void SetState_IsPadRemoved(Basic.TV7_Layer argLayer, [MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// The bool argument is the method's only input, passed as one byte under the I1 rule.
        /// </summary>
        void RemoveUnusedPads([MarshalAs(UnmanagedType.I1)] bool argPreserveStartEnd);
        void RestoreUnusedPads();
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_CounterHoleParamsList GetProperty_CounterHoles();
        /// <summary>
        /// The list is handed over as an interface pointer. The wrapper's reference counting keeps
        /// the native list alive only while references to it are held, so ownership after the call
        /// rests with the native object.
        /// </summary>
        void SetProperty_CounterHoles([In, MarshalAs(UnmanagedType.Interface)] IPCB_CounterHoleParamsList argValue);
        void UpdateCounterHoles();
        void UntieCounterHoles();
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsCounterHole();
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_CounterHoleDiameterOnDepthList GetCounterHoleDiameters();
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_CounterHoleParams GetFirstTopCounterHole();
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_CounterHoleParams GetFirstBottomCounterHole();
        /// <summary>
        /// The layer argument is passed by value, and each call returns a fresh answer; nothing is
        /// cached on the managed side.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsCopperInsideHole(Basic.TV7_Layer argLayer);
        void EditShapeOnLayer(Basic.TV7_Layer argLayer);
        string GetState_SwapID_Gate();
        void SetState_SwapID_Gate([In] string argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_PadHasOffsetOnAny();
        [return: MarshalAs(UnmanagedType.I1)]
        bool HasRoundedRectangularShapes();
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_SafeLayerToBoolean GetProperty_RemovedPads();
        /// <summary>
        /// This is an int-returning query keyed by layer, distinct from the single-value
        /// GetState_HoleSize above; the two can be read independently.
        /// </summary>
        int GetProperty_HoleSizeOnLayer(Basic.TV7_Layer argLayer);
        void UpdatePadStructureOnLayer(Basic.TV7_Layer argLayer);
        Basic.TV7_Layer GetState_TopLayer();
        Basic.TV7_Layer GetState_BottomLayer();
        [return: MarshalAs(UnmanagedType.I1)]
        bool HasCustomShapes();
        [return: MarshalAs(UnmanagedType.I1)]
        bool HasCustomRoundedRectangle();
        [return: MarshalAs(UnmanagedType.I1)]
        bool HasCustomChamferedRectangle();
        void TransformFingerToCorner(Basic.TV7_Layer argLayer);
        /// <summary>
        /// The primitive crosses as an interface pointer marked [In]; only the pointer is passed,
        /// so the native object receives a reference to the same object, not a copy.
        /// </summary>
        void LinkCustomShape([In, MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argPrimitive);
        void UpdateSizeForRoundedAndChamferedShapes(Basic.TV7_Layer argLayer);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsTopPasteEnabled();
        void SetState_IsTopPasteEnabled([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsBottomPasteEnabled();
        void SetState_IsBottomPasteEnabled([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        void SwapMaskLayersIfNeeded();
        /// <summary>
        /// Both ref parameters are passed as pointers into the caller's variables. C# requires them
        /// to be assigned before the call, and afterwards they hold whatever the native side wrote,
        /// or their earlier values if it wrote nothing. At the native level the signature is the
        /// layer, two pointers and a trailing bool pointer, with the HRESULT as the real return.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetSourceLayerAndExpansion([In] Basic.TV7_Layer argLayer, ref Basic.TV7_Layer argSourceLayer, ref int argExpansion);
        [return: MarshalAs(UnmanagedType.I1)]
        bool HasCustomMaskShapes();
        [return: MarshalAs(UnmanagedType.I1)]
        bool HasCornerRadiusChamfer();
        [return: MarshalAs(UnmanagedType.I1)]
        bool HasCustomDonut();
        /// <summary>
        /// This is the last declared slot. Appending a member after it keeps every earlier slot
        /// offset intact, but the native object must actually implement a method in that new
        /// position.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool HasCustomMaskDonutShapes();
    }
}
