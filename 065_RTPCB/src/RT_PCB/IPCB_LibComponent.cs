/*
 * Declares the early-bound COM interface through which managed code works with a library component
 * object: its primitive state flags, ownership links, geometry and transforms, its group of child
 * primitives, and component-level properties such as pattern, height, item GUIDs, area, kind and
 * layer maps. The interface is IUnknown-based, so the runtime calls each member by its position in
 * the declaration. The whole sequence, including members that also look like ordinary primitive or
 * group members, must therefore stay exactly as written. Bools are marshalled as single bytes and
 * object references as COM interface pointers. Strings with no explicit attribute use the
 * COM-interface default, BSTR.
 */
using System;
using System.Runtime.InteropServices;
using TComponentKind = RT_Workspace.TComponentKind;

namespace RT_PCB
{
    /// <summary>
    /// The fixed Guid is the identity the runtime uses when it queries the COM object for this
    /// interface. InterfaceIsIUnknown gives a plain vtable with no IDispatch slots. Inserting,
    /// removing or reordering any member below shifts every later slot, so calls would reach the
    /// wrong implementation method.
    /// </summary>
    [ComVisible(true)]
    [Guid("D57A2339-B82E-43BE-9483-F34B8C928D15")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_LibComponent : IPCB_Group, IPCB_Primitive
    {
        /// <summary>
        /// Object results are marshalled as COM interface pointers and come back as
        /// runtime-callable wrappers typed to the declared interface; a null pointer comes back as
        /// null.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_Board GetState_Board();
        TObjectId GetState_ObjectID();
        TV6_Layer GetState_Layer();
        /// <summary>
        /// UnmanagedType.I1 carries the bool as one byte. Without it, the interop default for bool
        /// is a four-byte Win32 BOOL, so both sides must agree on this width.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_Selected();
        void SetState_Selected(
            [MarshalAs(UnmanagedType.I1)] bool argb);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsPreRoute();
        void SetState_IsPreRoute(
            [MarshalAs(UnmanagedType.I1)] bool argb);
        /// <summary>
        /// Selection-memory flags are addressed by an int index and are read and written as a pair
        /// with SetState_InSelectionMemory, which takes the same index first.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_InSelectionMemory(
            int argIndex);
        void SetState_InSelectionMemory(
            int argIndex,
            [MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_PadCacheRobotFlag();
        void SetState_PadCacheRobotFlag(
            [MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_Enabled();
        void SetState_Enabled(
            [MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_Enabled_Direct();
        void SetState_Enabled_Direct(
            [MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_Enabled_vNet();
        void SetState_Enabled_vNet(
            [MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_Enabled_vPolygon();
        void SetState_Enabled_vPolygon(
            [MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_Enabled_vComponent();
        void SetState_Enabled_vComponent(
            [MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_Enabled_vCoordinate();
        void SetState_Enabled_vCoordinate(
            [MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_Enabled_vDimension();
        void SetState_Enabled_vDimension(
            [MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_Used();
        void SetState_Used(
            [MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_DRCError();
        void SetState_DRCError(
            [MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_MiscFlag1();
        void SetState_MiscFlag1(
            [MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_MiscFlag2();
        void SetState_MiscFlag2(
            [MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_MiscFlag3();
        void SetState_MiscFlag3(
            [MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_EnableDraw();
        void SetState_EnableDraw(
            [MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_Moveable();
        void SetState_Moveable(
            [MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_UserRouted();
        void SetState_UserRouted(
            [MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_TearDrop();
        void SetState_TearDrop(
            [MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsTenting();
        void SetState_IsTenting(
            [MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsTenting_Top();
        void SetState_IsTenting_Top(
            [MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsTenting_Bottom();
        void SetState_IsTenting_Bottom(
            [MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsTestPoint_Top();
        void SetState_IsTestPoint_Top(
            [MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsTestPoint_Bottom();
        void SetState_IsTestPoint_Bottom(
            [MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsAssyTestPoint_Top();
        void SetState_IsAssyTestPoint_Top(
            [MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsAssyTestPoint_Bottom();
        void SetState_IsAssyTestPoint_Bottom(
            [MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsKeepout();
        void SetState_IsKeepout(
            [MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_AllowGlobalEdit();
        void SetState_AllowGlobalEdit(
            [MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_PolygonOutline();
        void SetState_PolygonOutline(
            [MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_InBoard();
        void SetState_InBoard(
            [MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_InPolygon();
        void SetState_InPolygon(
            [MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_InComponent();
        void SetState_InComponent(
            [MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_InNet();
        void SetState_InNet(
            [MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_InCoordinate();
        void SetState_InCoordinate(
            [MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_InDimension();
        void SetState_InDimension(
            [MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_DrawAsPreview();
        void SetState_DrawAsPreview(
            [MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// GetState_IsElectricalPrim is read-only through this interface, because no matching
        /// setter is declared.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsElectricalPrim();
        /// <summary>
        /// SetState_Board and SetState_Layer sit after the block of flag accessors rather than
        /// beside their getters. That placement is part of the slot order and must not be
        /// rearranged.
        /// </summary>
        void SetState_Board(
            [MarshalAs(UnmanagedType.Interface)] IPCB_Board argBoard);
        void SetState_Layer(
            TV6_Layer argLayer);
        /// <summary>
        /// String results declared without MarshalAs use BSTR, which the marshaller copies into a
        /// managed string and then frees.
        /// </summary>
        string GetState_ObjectIDString();
        string GetState_Identifier();
        string GetState_DescriptorString();
        string GetState_DetailString();
        string GetState_UniqueId();
        string GetState_Handle();
        /// <summary>
        /// [In] limits marshalling to the call direction, so nothing is copied back to the caller.
        /// </summary>
        void SetState_UniqueID(
            [In] string argValue);
        /// <summary>
        /// The index is a 16-bit unsigned value, 0 to 65535, while the union index below is a full
        /// int. An int index therefore needs an explicit cast at the call site.
        /// </summary>
        ushort GetState_Index();
        void SetState_Index(
            ushort argIndex);
        int GetState_UnionIndex();
        void SetState_UnionIndex(
            int argValue);
        /// <summary>
        /// The plane-connect style, relief values and mask or plane expansion values can only be
        /// read here, because no setters for them are declared.
        /// </summary>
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
        TViewableObjectID GetState_ViewableObjectID();
        /// <summary>
        /// The relationship setters follow the same order as the getters above: net, component,
        /// polygon, coordinate, dimension.
        /// </summary>
        void SetState_Net(
            [MarshalAs(UnmanagedType.Interface)] IPCB_Net argValue);
        void SetState_Component(
            [MarshalAs(UnmanagedType.Interface)] IPCB_Component argValue);
        void SetState_Polygon(
            [MarshalAs(UnmanagedType.Interface)] IPCB_Polygon argValue);
        void SetState_Coordinate(
            [MarshalAs(UnmanagedType.Interface)] IPCB_Coordinate argValue);
        void SetState_Dimension(
            [MarshalAs(UnmanagedType.Interface)] IPCB_Dimension argValue);
        /// <summary>
        /// I_ObjectAddress returns a raw pointer-sized value that the marshaller passes through
        /// unchanged and nothing here manages.
        /// </summary>
        IntPtr I_ObjectAddress();
        Basic.TCoordRect BoundingRectangle();
        Basic.TCoordRect BoundingRectangleForSelection();
        Basic.TCoordRect BoundingRectangleForPainting();
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsHidden();
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsFreePrimitive();
        /// <summary>
        /// IsSaveable takes the target file format version, so the answer is asked for one version
        /// at a time.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsSaveable(
            TAdvPCBFileFormatVersion argVer);
        void MoveByXY(
            int argX,
            int argY);
        void MoveToXY(
            int argX,
            int argY);
        void RotateBy(
            double argngle);
        /// <summary>
        /// FlipXY and Mirror have identical signatures, an int argxis plus a TMirrorOperation, so
        /// only their slots tell them apart.
        /// </summary>
        void FlipXY(
            int argxis,
            TMirrorOperation argMirrOp);
        void Mirror(
            int argxis,
            TMirrorOperation argMirrOp);
        void SwapLayerPairs();
        void GraphicallyInvalidate();
        void BeginModify();
        void EndModify();
        void CancelModify();
        /// <summary>
        /// The StringBuilder is marshalled as a caller-allocated wide-character buffer that the
        /// callee writes into and that is copied back afterwards, so set its Capacity before the
        /// call.
        /// </summary>
        void Export_ToParameters(
            [MarshalAs(UnmanagedType.LPWStr)] System.Text.StringBuilder argParams);
        int RequiredParamterSpace();
        /// <summary>
        /// The V7 layer accessors use Basic.TV7_Layer, a different type from the TV6_Layer taken by
        /// GetState_Layer and SetState_Layer.
        /// </summary>
        void SetState_V7Layer(
            Basic.TV7_Layer argL);
        Basic.TV7_Layer GetState_V7Layer();
        Basic.TCoordRect BoundingRectangleChildren();
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_Primitive Replicate();
        /// <summary>
        /// SetState_Preview takes eight positional arguments: a one-byte enable flag, a uint
        /// colour, a float opacity, two ints named argz and argHeight, and three floats named
        /// argsx, argsy and argSZ. Swapping two arguments of the same type still compiles, so check
        /// the order at every call.
        /// </summary>
        void SetState_Preview(
            [MarshalAs(UnmanagedType.I1)] bool argEnable,
            uint argColor,
            float argOpacity,
            int argz,
            int argHeight,
            float argsx,
            float argsy,
            float argSZ);
        int GetState_XLocation();
        int GetState_YLocation();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_PrimitiveLock();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_LayerUsed(
            TV6_Layer argL);
        void SetState_XLocation(
            int argX);
        void SetState_YLocation(
            int argY);
        void SetState_PrimitiveLock(
            [MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// Layer use is read and set one TV6_Layer at a time. SetState_LayersUsedArray, further
        /// down, takes no arguments at all.
        /// </summary>
        void SetState_LayerUsed(
            TV6_Layer argL,
            [MarshalAs(UnmanagedType.I1)] bool argValue);
        void FreePrimitives();
        /// <summary>
        /// GetPrimitiveAt pairs an int position with a single TObjectId, while GetPrimitiveCount
        /// takes a TObjectSet rather than one id.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_Primitive GetPrimitiveAt(
            int argI,
            TObjectId argObjectId);
        int GetPrimitiveCount(
            TObjectSet argObjectSet);
        /// <summary>
        /// SetState_XSizeYSize and FastSetState_XSizeYSize take no arguments and report their
        /// outcome as a one-byte bool.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool SetState_XSizeYSize();
        [return: MarshalAs(UnmanagedType.I1)]
        bool FastSetState_XSizeYSize();
        void SetState_LayersUsedArray();
        /// <summary>
        /// The iterator from GroupIterator_Create is passed back to GroupIterator_Destroy by ref,
        /// which lets the callee write a new value into the caller's variable. Pass the variable
        /// that actually holds the iterator.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_GroupIterator GroupIterator_Create();
        void GroupIterator_Destroy(
            [MarshalAs(UnmanagedType.Interface)] ref IPCB_GroupIterator argIterator);
        /// <summary>
        /// AddPCBObject and RemovePCBObject take child primitives as interface pointers. Nothing in
        /// this declaration checks for duplicate or absent objects.
        /// </summary>
        void AddPCBObject(
            [MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argPCBObject);
        void RemovePCBObject(
            [MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argPCBObject);
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_Primitive ReplicateWithChildren();
        /// <summary>
        /// Pattern, description and both item GUIDs are plain strings and so travel as BSTRs;
        /// height is a 32-bit int.
        /// </summary>
        string GetState_Pattern();
        int GetState_Height();
        string GetState_Description();
        string GetState_ItemGUID();
        string GetState_ItemRevisionGUID();
        void SetState_Pattern(string argValue);
        void SetState_Height(int argValue);
        void SetState_Description(
            string argValue);
        void SetState_ItemGUID(string argValue);
        void SetState_ItemRevisionGUID(string argValue);
        void TransferAllPrimitivesBackFromBoard();
        void TransferAllPrimitivesOntoBoard();
        /// <summary>
        /// SaveToFile marks its path as BStr explicitly, which matches the default for strings on a
        /// COM interface.
        /// </summary>
        void SaveToFile(
            [MarshalAs(UnmanagedType.BStr)] string argVFSAddress);
        /// <summary>
        /// CopyTo receives the destination component as an [In] interface pointer, plus a
        /// TCopyMode. The caller's reference is not replaced, though the destination object can
        /// still be changed through it.
        /// </summary>
        void CopyTo(
            [In, MarshalAs(UnmanagedType.Interface)] IPCB_LibComponent argP,
            TCopyMode argCopyMode);
        /// <summary>
        /// ReleasableInterface returns an interface pointer wrapped as System.Object, so callers
        /// must cast it to, or query it for, the interface they need.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        object ReleasableInterface();
        double GetState_Area();
        TComponentKind GetState_ComponentKind();
        string GetState_VaultGUID();
        void SetState_Area(
            [In] double argValue);
        void SetState_ComponentKind(
            [In] TComponentKind argValue);
        void SetState_VaultGUID(
            [In] string argValue);
        /// <summary>
        /// SaveModelToFile returns a one-byte bool and also takes a one-byte argSaveAsPart; its
        /// file name is an [In] string marshalled as a BSTR.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool SaveModelToFile(
            [In] string argFileName,
            [MarshalAs(UnmanagedType.I1)] bool argSaveAsPart);
        /// <summary>
        /// The layer-to-layer mapping and the mechanical layer kind map are exchanged as interface
        /// pointers. Their setters take them as [In], so the caller's reference is not replaced.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ILayersMap GetState_LayerToLayerMapping();
        void SetState_LayerToLayerMapping(
            [In, MarshalAs(UnmanagedType.Interface)] ILayersMap argMapping);
        [return: MarshalAs(UnmanagedType.Interface)]
        IMechanicalLayerKindMap GetState_LayerKindMap();
        /// <summary>
        /// GetState_PadViaLibrary follows this setter and occupies the final slot of the interface.
        /// </summary>
        void SetState_LayerKindMap(
            [In, MarshalAs(UnmanagedType.Interface)] IMechanicalLayerKindMap argValue);
        // Pad Via Library
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_PadViaLibrary GetState_PadViaLibrary();
    }
}
