/*
 * Declares two COM-visible interfaces for a PCB object model, one for a single reuse block and one
 * for a list of reuse blocks that can be looked up by index or by union ID. Neither interface
 * holds any state or logic. Every call is dispatched through a COM vtable whose slots follow the
 * declaration order exactly, so managed and unmanaged sides agree only as long as that order and
 * each signature stay unchanged. The block interface contains a long run of paired state getters
 * and setters. These are followed by geometry, drawing, union-editing and registration calls, and
 * then accessors for block name, description, designator, design item, layout and vault links.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using RT_CommonInterfaces;
using RT_VaultLink;

namespace 
RT_PCB
{
    /// <summary>
    /// The Guid fixes the interface ID that QueryInterface is asked for. InterfaceIsIUnknown means
    /// the vtable has only the three IUnknown slots before the first method here, with no IDispatch
    /// slots. The .NET runtime builds a COM interface's vtable only from the members declared in
    /// that interface, not from its base interfaces. The whole sequence below is therefore what an
    /// unmanaged caller or implementer sees, and inserting, removing or reordering any line shifts
    /// every later slot.
    /// </summary>
    [ComVisible(true), Guid("1B1CB100-0AA7-47D8-BDC8-F1CC83537C55"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_ReuseBlock : IPCB_SmartUnionObject, IPCB_SmartUnionPlaceHolder, IPCB_RectangularPrimitive, IPCB_Primitive
    {
        /// <summary>
        /// UnmanagedType.Interface marshals the returned COM pointer into a runtime-callable
        /// wrapper, and a null pointer comes back as null.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_Board GetState_Board();
        TObjectId GetState_ObjectID();
        TV6_Layer GetState_Layer();
        /// <summary>
        /// UnmanagedType.I1 marshals the bool as a single byte. Without it the default would be a
        /// four-byte Win32 BOOL, and the two sides would disagree about the width of the value.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_Selected();
        /// <summary>
        /// The setters apply the same one-byte boolean marshalling to their parameter, so every
        /// bool crossing this interface in either direction is one byte.
        /// </summary>
        void SetState_Selected([MarshalAs(UnmanagedType.I1)]bool argb);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsPreRoute();
        void SetState_IsPreRoute([MarshalAs(UnmanagedType.I1)]bool argb);
        /// <summary>
        /// The selection-memory flag is addressed by an int index that is passed straight through.
        /// Nothing in this declaration limits its range.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_InSelectionMemory(int argIndex);
        void SetState_InSelectionMemory(int argIndex, [MarshalAs(UnmanagedType.I1)]bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_PadCacheRobotFlag();
        void SetState_PadCacheRobotFlag([MarshalAs(UnmanagedType.I1)]bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_Enabled();
        void SetState_Enabled([MarshalAs(UnmanagedType.I1)]bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_Enabled_Direct();
        void SetState_Enabled_Direct([MarshalAs(UnmanagedType.I1)]bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_Enabled_vNet();
        void SetState_Enabled_vNet([MarshalAs(UnmanagedType.I1)]bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_Enabled_vPolygon();
        void SetState_Enabled_vPolygon([MarshalAs(UnmanagedType.I1)]bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_Enabled_vComponent();
        void SetState_Enabled_vComponent([MarshalAs(UnmanagedType.I1)]bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_Enabled_vCoordinate();
        void SetState_Enabled_vCoordinate([MarshalAs(UnmanagedType.I1)]bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_Enabled_vDimension();
        void SetState_Enabled_vDimension([MarshalAs(UnmanagedType.I1)]bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_Used();
        void SetState_Used([MarshalAs(UnmanagedType.I1)]bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_DRCError();
        void SetState_DRCError([MarshalAs(UnmanagedType.I1)]bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_MiscFlag1();
        void SetState_MiscFlag1([MarshalAs(UnmanagedType.I1)]bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_MiscFlag2();
        void SetState_MiscFlag2([MarshalAs(UnmanagedType.I1)]bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_MiscFlag3();
        void SetState_MiscFlag3([MarshalAs(UnmanagedType.I1)]bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_EnableDraw();
        void SetState_EnableDraw([MarshalAs(UnmanagedType.I1)]bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_Moveable();
        void SetState_Moveable([MarshalAs(UnmanagedType.I1)]bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_UserRouted();
        void SetState_UserRouted([MarshalAs(UnmanagedType.I1)]bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_TearDrop();
        void SetState_TearDrop([MarshalAs(UnmanagedType.I1)]bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsTenting();
        void SetState_IsTenting([MarshalAs(UnmanagedType.I1)]bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsTenting_Top();
        void SetState_IsTenting_Top([MarshalAs(UnmanagedType.I1)]bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsTenting_Bottom();
        void SetState_IsTenting_Bottom([MarshalAs(UnmanagedType.I1)]bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsTestPoint_Top();
        void SetState_IsTestPoint_Top([MarshalAs(UnmanagedType.I1)]bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsTestPoint_Bottom();
        void SetState_IsTestPoint_Bottom([MarshalAs(UnmanagedType.I1)]bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsAssyTestPoint_Top();
        void SetState_IsAssyTestPoint_Top([MarshalAs(UnmanagedType.I1)]bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsAssyTestPoint_Bottom();
        void SetState_IsAssyTestPoint_Bottom([MarshalAs(UnmanagedType.I1)]bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsKeepout();
        void SetState_IsKeepout([MarshalAs(UnmanagedType.I1)]bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_AllowGlobalEdit();
        void SetState_AllowGlobalEdit([MarshalAs(UnmanagedType.I1)]bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_PolygonOutline();
        void SetState_PolygonOutline([MarshalAs(UnmanagedType.I1)]bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_InBoard();
        void SetState_InBoard([MarshalAs(UnmanagedType.I1)]bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_InPolygon();
        void SetState_InPolygon([MarshalAs(UnmanagedType.I1)]bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_InComponent();
        void SetState_InComponent([MarshalAs(UnmanagedType.I1)]bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_InNet();
        void SetState_InNet([MarshalAs(UnmanagedType.I1)]bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_InCoordinate();
        void SetState_InCoordinate([MarshalAs(UnmanagedType.I1)]bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_InDimension();
        void SetState_InDimension([MarshalAs(UnmanagedType.I1)]bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_DrawAsPreview();
        void SetState_DrawAsPreview([MarshalAs(UnmanagedType.I1)]bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsElectricalPrim();
        /// <summary>
        /// The board is passed as a COM interface pointer. Passing null sends a null pointer to the
        /// implementation.
        /// </summary>
        void SetState_Board([MarshalAs(UnmanagedType.Interface)]IPCB_Board argBoard);
        void SetState_Layer(TV6_Layer argLayer);
        /// <summary>
        /// A string return without MarshalAs on a COM interface method is marshalled as a BSTR by
        /// default. The runtime copies it into a managed string and frees the BSTR.
        /// </summary>
        string GetState_ObjectIDString();
        string GetState_Identifier();
        string GetState_DescriptorString();
        string GetState_DetailString();
        string GetState_UniqueId();
        string GetState_Handle();
        /// <summary>
        /// The [In] attribute states the direction explicitly. A string parameter is marshalled in
        /// only by default, so this is the same as leaving it off.
        /// </summary>
        void SetState_UniqueID([In]string argValue);
        /// <summary>
        /// The index is a 16-bit unsigned value, so it ranges from 0 to 65535, while the union
        /// index on the next pair of lines is a signed 32-bit int.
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
        TViewableObjectID GetState_ViewableObjectID();
        void SetState_Net([MarshalAs(UnmanagedType.Interface)]IPCB_Net argValue);
        void SetState_Component([MarshalAs(UnmanagedType.Interface)]IPCB_Component argValue);
        void SetState_Polygon([MarshalAs(UnmanagedType.Interface)]IPCB_Polygon argValue);
        void SetState_Coordinate([MarshalAs(UnmanagedType.Interface)]IPCB_Coordinate argValue);
        void SetState_Dimension([MarshalAs(UnmanagedType.Interface)]IPCB_Dimension argValue);
        /// <summary>
        /// nint is pointer-sized, so it is 32 bits in a 32-bit process and 64 bits in a 64-bit
        /// process. The value is a raw address, not a COM reference.
        /// </summary>
        nint I_ObjectAddress();
        /// <summary>
        /// The rectangle is returned as a struct by value, so the caller gets a copy, and changing
        /// it does not change the primitive.
        /// </summary>
        Basic.TCoordRect BoundingRectangle();
        Basic.TCoordRect BoundingRectangleForSelection();
        Basic.TCoordRect BoundingRectangleForPainting();
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsHidden();
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsFreePrimitive();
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
        /// A StringBuilder marshalled as LPWStr gives the callee a wide-character buffer whose size
        /// is the builder's capacity. Any text is copied back into the builder after the call, so
        /// the caller must give the builder enough capacity beforehand.
        /// </summary>
        void Export_ToParameters([MarshalAs(UnmanagedType.LPWStr)]StringBuilder argParams);
        int RequiredParamterSpace();
        void SetState_V7Layer(Basic.TV7_Layer argL);
        Basic.TV7_Layer GetState_V7Layer();
        Basic.TCoordRect BoundingRectangleChildren();
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_Primitive Replicate();
        /// <summary>
        /// All eight arguments are passed by position with their own native types: a one-byte bool,
        /// a uint, three ints and three floats. Their order and types must match the implementation
        /// exactly.
        /// </summary>
        void SetState_Preview([MarshalAs(UnmanagedType.I1)]bool argEnable, uint argColor, float argOpacity, int argz, int argHeight, float argsx, float argsy, float argSZ);
        int GetState_XLocation();
        int GetState_YLocation();
        int GetState_X1Location();
        int GetState_Y1Location();
        int GetState_X2Location();
        int GetState_Y2Location();
        double GetState_Rotation();
        void SetState_XLocation(int argX);
        void SetState_YLocation(int argY);
        void SetState_X1Location(int argX1);
        void SetState_Y1Location(int argY1);
        void SetState_X2Location(int argX2);
        void SetState_Y2Location(int argY2);
        /// <summary>
        /// The rotation is a double, while every location setter above takes an int coordinate.
        /// </summary>
        void SetState_Rotation(double argRotation);
        void RotateAroundXY(int argX, int argY, double argngle);
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsRedundant();
        [return: MarshalAs(UnmanagedType.I1)]
        bool SetState_XSizeYSize();
        void DoDraw([MarshalAs(UnmanagedType.Interface)]IPCB_Board argBoard);
        void Invalidate();
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_Track AddLine(int argX1, int argY1, int argX2, int argY2, int argLineWidth, [MarshalAs(UnmanagedType.I1)]bool argRelative);
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_Arc AddArc(int argCX, int argCY, int argRadius, int argLineWidth, float argAngle1, float argAngle2);
        /// <summary>
        /// These placeholder-named methods still occupy their own vtable slots. Deleting one would
        /// move every later method onto the wrong native entry.
        /// </summary>
        void DoNotUse_AddText_4();
        void DoNotUse_AddText_5();
        void FreePrimitives();
        void RegisterWithGroupWarehouse([MarshalAs(UnmanagedType.Interface)]IPCB_Primitive argPrimitive);
        void CancelGroupWarehouseRegistration([MarshalAs(UnmanagedType.Interface)]IPCB_Primitive argPrimitive);
        void RegisterOnBoard([MarshalAs(UnmanagedType.Interface)]IPCB_Board argBoard);
        void UnRegisterFromBoard([MarshalAs(UnmanagedType.Interface)]IPCB_Board argBoard);
        TCoordPoint GetState_BasePoint();
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_Primitive GetState_Placeholder();
        void NotifyPrimitiveMove(int argX, int argY, [MarshalAs(UnmanagedType.Interface)]IPCB_Primitive argPrimitive);
        void SetState_PrimitivesLocked([MarshalAs(UnmanagedType.I1)]bool argLocked);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_PrimitivesLocked();
        /// <summary>
        /// This is another placeholder-named slot, and it has to stay in place for the same
        /// slot-numbering reason.
        /// </summary>
        void DoNotUse_FromString_16();
        void MoveByPlaceHolder();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_Valid();
        void SetState_Alignment(TSmartUnionAlignmentType argValue);
        int GetState_MaxHeight();
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsAccessible(TEditingAction argAction);
        void RebuildAfterLoad();
        void DeleteObjectsFromUnion();
        void HandleBeforeClear();
        [return: MarshalAs(UnmanagedType.I1)]
        bool AllowSelectPrimsInUnion();
        void ExplodeToPrimitives();
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsPrimitiveValidForUnion([MarshalAs(UnmanagedType.Interface)]IPCB_Primitive argPrimitive);
        [return: MarshalAs(UnmanagedType.I1)]
        bool EditingHandlesEnabled();
        /// <summary>
        /// This overload returns the handle as a TCoordPoint struct. The next two overloads write
        /// the same kind of data into caller-supplied int variables.
        /// </summary>
        TCoordPoint GetState_RotationHandle();
        /// <summary>
        /// Each overload of a COM method gets its own slot in declaration order. The ref int
        /// parameters are passed as pointers, so the callee can read the incoming values and
        /// overwrite them.
        /// </summary>
        void GetState_RotationHandle(ref int argPntX, ref int argPntY);
        /// <summary>
        /// This four-ref variant fills two coordinate pairs in one call, and it follows the two-ref
        /// variant in slot order.
        /// </summary>
        void GetState_RotationHandle(ref int argPntX, ref int argPntY, ref int argPnt1X, ref int argPnt1Y);
        TCoordPoint GetState_RotationCenter();
        /// <summary>
        /// This follows the same pattern as the rotation-handle overloads: a struct-returning form
        /// comes first, then a form that writes through two ref ints.
        /// </summary>
        void GetState_RotationCenter(ref int argPntX, ref int argPntY);
        TSmartUnionObjectType GetState_UnionType();
        TCoordPoint GetState_Size();
        TSmartUnionAlignmentType GetState_Alignment();
        /// <summary>
        /// This placeholder-named slot sits between other state accessors and keeps the following
        /// members on their expected slots.
        /// </summary>
        void DoNotUse_GetState_Primitives_37();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_ShowUnionShape();
        void SetState_ShowUnionShape([MarshalAs(UnmanagedType.I1)]bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_ExpansionEnabled();
        void SetState_ExpansionEnabled([MarshalAs(UnmanagedType.I1)]bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_RotationHandleEnabled();
        void SetState_RotationHandleEnabled([MarshalAs(UnmanagedType.I1)]bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_UseMiddleHandles();
        void SetState_UseMiddleHandles([MarshalAs(UnmanagedType.I1)]bool argValue);
        int GetState_RotationHandleOffset();
        void SetState_RotationHandleOffset(int argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_SilentRotate();
        void SetState_SilentRotate([MarshalAs(UnmanagedType.I1)]bool argValue);
        void RecollectObjectsToUnionFromBoard();
        /// <summary>
        /// The count is an int, and GetState_Primitive on the next line takes an int index. Whether
        /// indexes start at 0 or 1 is decided by the implementation.
        /// </summary>
        int GetState_PrimitivesCount();
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_Primitive GetState_Primitive(int argIndex);
        void SetState_AutoDeregisterable([MarshalAs(UnmanagedType.I1)]bool argValue);
        void Refresh();
        TCoordPoint GetState_PlaceholderLocation();
        void SetState_PlaceholderLocation(TCoordPoint argValue);
        /// <summary>
        /// The [In] on a value-type parameter only restates the default direction, since a by-value
        /// argument is never copied back.
        /// </summary>
        void SetState_UnionType([In]TSmartUnionObjectType argValue);
        void Dissolve();
        string GetBlockName();
        /// <summary>
        /// An interface-typed return with no MarshalAs attribute is marshalled as a COM interface
        /// pointer by default, which is the same as the explicit form used elsewhere in this file.
        /// </summary>
        IVaultLink GetBlockVault();
        string GetDescription();
        string GetDesignator();
        string GetDesignItemID();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetDissolved();
        string GetPCBLayout();
        IVaultLink GetPCBVault();
        string GetSourceUniqueID();
        /// <summary>
        /// The union ID list is returned as an IIntegers interface pointer, with the same default
        /// interface marshalling.
        /// </summary>
        IIntegers GetUnionIDList();
        void Remove();
        /// <summary>
        /// The explicit BStr matches the default for string parameters on COM interface methods, so
        /// the string arrives as a length-prefixed wide-character BSTR.
        /// </summary>
        void SetBlockName([In, MarshalAs(UnmanagedType.BStr)]string argBlockName);
        void SetDescription([In, MarshalAs(UnmanagedType.BStr)]string argDescription);
        void SetDesignator([In, MarshalAs(UnmanagedType.BStr)]string argDesignator);
        void SetDesignItemID([In, MarshalAs(UnmanagedType.BStr)]string argDesignItemID);
        void SetPCBLayout([In, MarshalAs(UnmanagedType.BStr)]string argPCBLayout);
        void SetSourceUniqueID([In, MarshalAs(UnmanagedType.BStr)]string argSourceUniqueID);
        /// <summary>
        /// The returned IPCB_GroupEx is a separate COM interface pointer and may be null.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_GroupEx ToGroup();
        /// <summary>
        /// This is the last vtable slot. Any new member has to be appended after it, so that
        /// existing slot numbers do not change.
        /// </summary>
        void UpdateToLatest();
    }

    /// <summary>
    /// The list interface has its own interface ID and is unrelated by inheritance to the block
    /// interface. Its vtable holds just these four methods after IUnknown.
    /// </summary>
    [ComVisible(true), Guid("62501AA7-C5A4-4744-A678-A34C2970B3C9"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_ReuseBlockList
    {
        /// <summary>
        /// Count is a method rather than a property, so it is one vtable slot that returns a plain
        /// int.
        /// </summary>
        int Count();
        /// <summary>
        /// The block is looked up by an int union ID and returned as an interface pointer. A null
        /// pointer from the implementation arrives as null.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_ReuseBlock FindReuseBlockByUnionID(int argUnionID);
        /// <summary>
        /// The block is fetched by position. Together with Count, this gives an index-based way to
        /// walk every block in the list.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_ReuseBlock GetReuseBlockByIndex(int argIndex);
        /// <summary>
        /// This takes the same int union ID as FindReuseBlockByUnionID but is a distinct slot with
        /// its own entry in the implementation.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_ReuseBlock GetReuseBlockByUnionID(int argUnionID);
    };
}
