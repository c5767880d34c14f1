using Basic;
using RT_ParameterList;
using System.Runtime.InteropServices;
using System.Text;

#pragma warning disable CS8981
namespace RT_PCB
{
    /// <summary>
    /// Clearance violation measured along the Z axis.
    /// </summary>
    [ComVisible(true), Guid("F6389454-23E5-4721-AAE1-B440CCFE536D")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_ZAxisClearanceViolation : IPCB_ClearanceViolation
    {
        /// <summary>
        /// The interface derives from IUnknown, so COM calls are bound by vtable slot, not by name.
        /// Every member from here down must stay in exactly the native order. With COM interop, the
        /// members of the base IPCB_ClearanceViolation must also be redeclared here, in the same
        /// order, for the slots to line up. Adding, removing or reordering a member shifts every
        /// later slot, and calls then land on the wrong native method.
        /// </summary>
        [return: MarshalAsAttribute(UnmanagedType.Interface)] IPCB_Board GetState_Board();
        /// TObjectId = (eNoObject, eObjectPad, eObjectVia
        ///     , eObjectTrack, eObjectArc
        ///     , eObjectText
        ///     , eObjectFill, eObjectRegion, eObjectPolygon, eObjectPoly
        ///     , eObjectCoordinate, eObjectDimension
        ///     , eObjectNet
        ///     , eObjectComponent, eObjectBoard
        ///     , eObjectSplitPlane
        ///     , eObjectViolation, eObjectSmartDataEntity, eObjectBoardSetting, 
        ///     , eObjectAll, eObjectGroup);
        TObjectId GetState_ObjectID();
        TV6_Layer GetState_Layer();
        /// <summary>
        /// Every bool in this interface is marshaled as I1, a single byte. Without the attribute,
        /// interop would use a 4-byte BOOL and read or write the wrong width across the COM
        /// boundary.
        /// </summary>
        [return: MarshalAsAttribute(UnmanagedType.I1)] bool GetState_Selected();
        void SetState_Selected([MarshalAsAttribute(UnmanagedType.I1)] bool argb);
        /// <summary>
        /// If true then this primitive is a PreRoute primitive - e.g. has been placed while routing.
        /// </summary>
        [return: MarshalAsAttribute(UnmanagedType.I1)] bool GetState_IsPreRoute();
        void SetState_IsPreRoute([MarshalAsAttribute(UnmanagedType.I1)] bool argb);
        /// <summary>
        /// argIndex selects one selection-memory slot. Nothing in this interface bounds it, so pass
        /// only indexes the host accepts.
        /// </summary>
        [return: MarshalAsAttribute(UnmanagedType.I1)] bool GetState_InSelectionMemory(int argIndex);
        void SetState_InSelectionMemory(/* int */int argIndex, [MarshalAsAttribute(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// PadCacheRobotFlag can not be read by DelphiScript. This is not a problem since this flag is inactive,
        /// and set to false at the RobotCommander!
        /// </summary>
        [return: MarshalAsAttribute(UnmanagedType.I1)] bool GetState_PadCacheRobotFlag();
        void SetState_PadCacheRobotFlag([MarshalAsAttribute(UnmanagedType.I1)] bool argValue);
        [return: MarshalAsAttribute(UnmanagedType.I1)] bool GetState_Enabled();
        void SetState_Enabled([MarshalAsAttribute(UnmanagedType.I1)] bool argValue);
        [return: MarshalAsAttribute(UnmanagedType.I1)] bool GetState_Enabled_Direct();
        void SetState_Enabled_Direct([MarshalAsAttribute(UnmanagedType.I1)] bool argValue);
        [return: MarshalAsAttribute(UnmanagedType.I1)] bool GetState_Enabled_vNet();
        void SetState_Enabled_vNet([MarshalAsAttribute(UnmanagedType.I1)] bool argValue);
        [return: MarshalAsAttribute(UnmanagedType.I1)] bool GetState_Enabled_vPolygon();
        void SetState_Enabled_vPolygon([MarshalAsAttribute(UnmanagedType.I1)] bool argValue);
        [return: MarshalAsAttribute(UnmanagedType.I1)] bool GetState_Enabled_vComponent();
        void SetState_Enabled_vComponent([MarshalAsAttribute(UnmanagedType.I1)] bool argValue);
        [return: MarshalAsAttribute(UnmanagedType.I1)] bool GetState_Enabled_vCoordinate();
        void SetState_Enabled_vCoordinate([MarshalAsAttribute(UnmanagedType.I1)] bool argValue);
        [return: MarshalAsAttribute(UnmanagedType.I1)] bool GetState_Enabled_vDimension();
        void SetState_Enabled_vDimension([MarshalAsAttribute(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// Specifying whether or not the 'used' flag is set for the primitive. If this flag is false - indicating 
        /// it is not used - the primitive will be ignored.
        /// </summary>
        [return: MarshalAsAttribute(UnmanagedType.I1)] bool GetState_Used();
        void SetState_Used([MarshalAsAttribute(UnmanagedType.I1)] bool argValue);
        [return: MarshalAsAttribute(UnmanagedType.I1)] bool GetState_DRCError();
        void SetState_DRCError([MarshalAsAttribute(UnmanagedType.I1)] bool argValue);
        [return: MarshalAsAttribute(UnmanagedType.I1)] bool GetState_MiscFlag1();
        void SetState_MiscFlag1([MarshalAsAttribute(UnmanagedType.I1)] bool argValue);
        [return: MarshalAsAttribute(UnmanagedType.I1)] bool GetState_MiscFlag2();
        void SetState_MiscFlag2([MarshalAsAttribute(UnmanagedType.I1)] bool argValue);
        [return: MarshalAsAttribute(UnmanagedType.I1)] bool GetState_MiscFlag3();
        void SetState_MiscFlag3([MarshalAsAttribute(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// Established if draw enabled (is false if draw is disabled. Typically teardrops are drawn disabled while 
        /// drawing arcs and filled areas)
        /// </summary>
        [return: MarshalAsAttribute(UnmanagedType.I1)] bool GetState_EnableDraw();
        void SetState_EnableDraw([MarshalAsAttribute(UnmanagedType.I1)] bool argValue);
        [return: MarshalAsAttribute(UnmanagedType.I1)] bool GetState_Moveable();
        void SetState_Moveable([MarshalAsAttribute(UnmanagedType.I1)] bool argValue);
        [return: MarshalAsAttribute(UnmanagedType.I1)] bool GetState_UserRouted();
        void SetState_UserRouted([MarshalAsAttribute(UnmanagedType.I1)] bool argValue);
        [return: MarshalAsAttribute(UnmanagedType.I1)] bool GetState_TearDrop();
        void SetState_TearDrop([MarshalAsAttribute(UnmanagedType.I1)] bool argValue);
        [return: MarshalAsAttribute(UnmanagedType.I1)] bool GetState_IsTenting();
        void SetState_IsTenting([MarshalAsAttribute(UnmanagedType.I1)] bool argValue);
        [return: MarshalAsAttribute(UnmanagedType.I1)] bool GetState_IsTenting_Top();
        void SetState_IsTenting_Top([MarshalAsAttribute(UnmanagedType.I1)] bool argValue);
        [return: MarshalAsAttribute(UnmanagedType.I1)] bool GetState_IsTenting_Bottom();
        void SetState_IsTenting_Bottom([MarshalAsAttribute(UnmanagedType.I1)] bool argValue);
        [return: MarshalAsAttribute(UnmanagedType.I1)] bool GetState_IsTestPoint_Top();
        void SetState_IsTestPoint_Top([MarshalAsAttribute(UnmanagedType.I1)] bool argValue);
        [return: MarshalAsAttribute(UnmanagedType.I1)] bool GetState_IsTestPoint_Bottom();
        void SetState_IsTestPoint_Bottom([MarshalAsAttribute(UnmanagedType.I1)] bool argValue);
        [return: MarshalAsAttribute(UnmanagedType.I1)] bool GetState_IsAssyTestPoint_Top();
        void SetState_IsAssyTestPoint_Top([MarshalAsAttribute(UnmanagedType.I1)] bool argValue);
        [return: MarshalAsAttribute(UnmanagedType.I1)] bool GetState_IsAssyTestPoint_Bottom();
        void SetState_IsAssyTestPoint_Bottom([MarshalAsAttribute(UnmanagedType.I1)] bool argValue);
        [return: MarshalAsAttribute(UnmanagedType.I1)] bool GetState_IsKeepout();
        void SetState_IsKeepout([MarshalAsAttribute(UnmanagedType.I1)] bool argValue);
        [return: MarshalAsAttribute(UnmanagedType.I1)] bool GetState_AllowGlobalEdit();
        void SetState_AllowGlobalEdit([MarshalAsAttribute(UnmanagedType.I1)] bool argValue);
        [return: MarshalAsAttribute(UnmanagedType.I1)] bool GetState_PolygonOutline();
        void SetState_PolygonOutline([MarshalAsAttribute(UnmanagedType.I1)] bool argValue);

        [return: MarshalAsAttribute(UnmanagedType.I1)] bool GetState_InBoard();
        void SetState_InBoard([MarshalAsAttribute(UnmanagedType.I1)] bool argValue);
        [return: MarshalAsAttribute(UnmanagedType.I1)] bool GetState_InPolygon();
        void SetState_InPolygon([MarshalAsAttribute(UnmanagedType.I1)] bool argValue);
        [return: MarshalAsAttribute(UnmanagedType.I1)] bool GetState_InComponent();
        void SetState_InComponent([MarshalAsAttribute(UnmanagedType.I1)] bool argValue);
        [return: MarshalAsAttribute(UnmanagedType.I1)] bool GetState_InNet();
        void SetState_InNet([MarshalAsAttribute(UnmanagedType.I1)] bool argValue);
        [return: MarshalAsAttribute(UnmanagedType.I1)] bool GetState_InCoordinate();
        void SetState_InCoordinate([MarshalAsAttribute(UnmanagedType.I1)] bool argValue);
        [return: MarshalAsAttribute(UnmanagedType.I1)] bool GetState_InDimension();
        void SetState_InDimension([MarshalAsAttribute(UnmanagedType.I1)] bool argValue);
        [return: MarshalAsAttribute(UnmanagedType.I1)] bool GetState_DrawAsPreview();
        void SetState_DrawAsPreview([MarshalAsAttribute(UnmanagedType.I1)] bool argValue);

        [return: MarshalAsAttribute(UnmanagedType.I1)] bool GetState_IsElectricalPrim();
        /// <summary>
        /// Method not implmented. Not relevant, as the only place to set Board and V6_Layer, is in the Board itself.
        /// </summary>
        void SetState_Board([MarshalAsAttribute(UnmanagedType.Interface)] IPCB_Board argBoard);
        /// <summary>
        /// The layer is a TV6_Layer here. The V7 form is exposed separately through
        /// SetState_V7Layer and GetState_V7Layer.
        /// </summary>
        void SetState_Layer(TV6_Layer argLayer);

        // Other methods
        /// <summary>
        /// Returns the ObjectID as a string.
        /// </summary>
        string GetState_ObjectIDString();
        string GetState_Identifier();
        string GetState_DescriptorString();
        string GetState_DetailString();
        string GetState_UniqueId();
        string GetState_Handle();
        /// <summary>
        /// The unique ID is passed as a string. GetState_UniqueId is the matching getter, though
        /// the casing of the two names differs.
        /// </summary>
        void SetState_UniqueID([In] string argValue);
        /// <summary>
        /// Index is a ushort, so only values 0 to 65535 can be passed or returned through this
        /// slot.
        /// </summary>
        ushort GetState_Index();
        void SetState_Index(/* int */ushort argIndex);
        /// <summary>
        /// UnionIndex is a plain 32-bit int, unlike Index.
        /// </summary>
        int GetState_UnionIndex();
        void SetState_UnionIndex( /* int */int argValue);

        TPlaneConnectStyle GetState_PowerPlaneConnectStyle();
        /// <summary>
        /// The width of the conductor which connects a pad or way to the copper on the plane layer.
        /// </summary>
        int GetState_ReliefConductorWidth(); /* Coord */

        /// <summary>
        /// The number of plane connections.
        /// </summary>
        int GetState_ReliefEntries();
        /// <summary>
        /// The space between the inside diameter of the plane and the pads outside diameter.
        /// </summary>
        int GetState_ReliefAirGap(); /* Coord */
        /// <summary>
        /// Returns the pasteMask expansion value, directyl from the primitive. There is no healing of a missing value possible, 
        /// at this level.
        /// </summary>
        int GetState_PasteMaskExpansion(); /* Coord */
        /// <summary>
        /// Returns the solderMask expansion value, directyl from the primitive. There is no healing of a missing value possible, 
        /// at this level.
        /// </summary>
        int GetState_SolderMaskExpansion(); /* Coord */
        int GetState_PowerPlaneClearance(); /* Coord */
        int GetState_PowerPlaneReliefExpansion(); /* Coord */
        /// <summary>
        /// These getters return COM interface pointers. The matching setters below take the same
        /// interface types.
        /// </summary>
        [return: MarshalAsAttribute(UnmanagedType.Interface)] IPCB_Net GetState_Net();
        [return: MarshalAsAttribute(UnmanagedType.Interface)] IPCB_Component GetState_Component();
        [return: MarshalAsAttribute(UnmanagedType.Interface)] IPCB_Polygon GetState_Polygon();
        [return: MarshalAsAttribute(UnmanagedType.Interface)] IPCB_Coordinate GetState_Coordinate();
        [return: MarshalAsAttribute(UnmanagedType.Interface)] IPCB_Dimension GetState_Dimension();
        TViewableObjectID GetState_ViewableObjectID();
        void SetState_Net([MarshalAsAttribute(UnmanagedType.Interface)] IPCB_Net argValue);
        void SetState_Component([MarshalAsAttribute(UnmanagedType.Interface)] IPCB_Component argValue);
        void SetState_Polygon([MarshalAsAttribute(UnmanagedType.Interface)] IPCB_Polygon argValue);
        void SetState_Coordinate([MarshalAsAttribute(UnmanagedType.Interface)] IPCB_Coordinate argValue);
        void SetState_Dimension([MarshalAsAttribute(UnmanagedType.Interface)] IPCB_Dimension argValue);
        /// <summary>
        /// Returns the address of the COM object that supports this interface.
        /// </summary>
        nint I_ObjectAddress();
        /// <summary>
        /// Returns the object bounding rectangle.
        /// </summary>
        TCoordRect BoundingRectangle();
        /// <summary>
        /// Returns the selection bounding rectangle.
        /// </summary>
        TCoordRect BoundingRectangleForSelection();
        /// <summary>
        /// Returns the painting bounding rectangle.
        /// </summary>
        TCoordRect BoundingRectangleForPainting();
        [return: MarshalAsAttribute(UnmanagedType.I1)] bool IsHidden();
        [return: MarshalAsAttribute(UnmanagedType.I1)] bool IsFreePrimitive();
        /// <summary>
        /// Examines the primitive (and its children if it is a polygon type of primitive) to 
        /// determine if there is any version dependent information that cannot be saved.
        /// </summary>
        [return: MarshalAsAttribute(UnmanagedType.I1)] bool IsSaveable(TAdvPCBFileFormatVersion argVer);
        /// <summary>
        /// X and Y are integer Coord values, the same unit as the other members marked Coord.
        /// </summary>
        void MoveByXY(int argX, int argY);
        void MoveToXY(int argX, int argY);
        /// <summary>
        /// The rotation angle is passed as a double, so fractional angles go through unchanged.
        /// </summary>
        void RotateBy(double argngle);
        /// <summary>
        /// argxis is a plain int that carries a TPCBBoardFileAccessIndex value. Mirror below takes
        /// the same pair of arguments.
        /// </summary>
        void FlipXY(/* TPCBBoardFileAccessIndex */int argxis, TMirrorOperation argMirrOp);
        void Mirror(/* TPCBBoardFileAccessIndex */int argxis, TMirrorOperation argMirrOp);

        void SwapLayerPairs();
        /// <summary>
        /// Mark the primitive to be repainted in the display
        /// </summary>
        void GraphicallyInvalidate();
        /// <summary>
        /// Ensures that change notifications are not sent to the client.
        /// </summary>
        void BeginModify();
        /// <summary>
        /// Enables change notification.
        /// </summary>
        void EndModify();
        /// <summary>
        /// Cancels the notification flag when changing modification.
        /// </summary>
        void CancelModify();

        /// <summary>
        /// Exports the parameters for placement / used by the test library
        /// </summary>
        void Export_ToParameters([MarshalAsAttribute(UnmanagedType.LPWStr)] StringBuilder argParams);
        /// <summary>
        /// Returns the number of characters required to save the control parameters into a string
        /// </summary>
        int RequiredParamterSpace( ); /* Integer */

        /// <summary>
        /// This is the TV7_Layer counterpart of the V6 layer accessors above.
        /// </summary>
        void SetState_V7Layer(TV7_Layer argL);
        TV7_Layer GetState_V7Layer();
        /// <summary>
        /// Gets the rectangle bounding any elements that are a part of this primitive
        /// </summary>
        TCoordRect BoundingRectangleChildren();
        /// <summary>
        /// Returns a copy of the interface.
        /// </summary>
        [return: MarshalAsAttribute(UnmanagedType.Interface)] IPCB_Primitive Replicate();
        /// <summary>
        /// argColor is a packed color in a uint and argOpacity is a float. argz and argHeight are
        /// in Coord units, and the three scale factors are floats.
        /// </summary>
        void SetState_Preview([MarshalAsAttribute(UnmanagedType.I1)] bool argEnable, /* Color */ uint argColor,
            float argOpacity, /* Coord */int argz, /* Coord */int argHeight, float argsx, float argsy, float argSZ);

        string GetState_Name();
        [return: MarshalAsAttribute(UnmanagedType.Interface)] IPCB_Primitive GetState_Rule();
        [return: MarshalAsAttribute(UnmanagedType.Interface)] IPCB_Primitive GetState_Primitive1();
        [return: MarshalAsAttribute(UnmanagedType.Interface)] IPCB_Primitive GetState_Primitive2();

        string GetState_Description();

        int GetSubPolyIndex1();
        int GetSubPolyIndex2();
        /// <summary>
        /// Sub-polygon indexes are 32-bit ints, one for each of the two primitives in the
        /// violation.
        /// </summary>
        void SetSubPolyIndex1(int /*Integer*/ argValue);
        void SetSubPolyIndex2(int /*Integer*/ argValue);
        [return: MarshalAsAttribute(UnmanagedType.I1)] bool IsRedundant();
        string GetState_ShortDescriptorString();
        [return: MarshalAsAttribute(UnmanagedType.I1)] bool GetState_IsWaived();
        [return: MarshalAsAttribute(UnmanagedType.Interface)] IPCB_WaivedViolationInfo GetState_WaivedInfo();
        /// <summary>
        /// The waived information is passed as a COM interface and marked In.
        /// </summary>
        void SetState_WaivedInfo([In][MarshalAsAttribute(UnmanagedType.Interface)] IPCB_WaivedViolationInfo argValue);

        void SetState_Description([In] /*TDynamicString*/ string argValue);

        /// <summary>
        /// Involved primitives form a list: add, count, read by index, clear.
        /// </summary>
        void AddInvolvedPrimitive([In][MarshalAsAttribute(UnmanagedType.Interface)] IPCB_Primitive argPrimitive);

        int InvolvedPrimitivesCount();

        /// <summary>
        /// Keep argIndex within the value returned by InvolvedPrimitivesCount.
        /// </summary>
        [return: MarshalAsAttribute(UnmanagedType.Interface)] IPCB_Primitive GetState_InvolvedPrimitiveItem(int argIndex);

        /// <summary>
        /// This empties the list of involved primitives. The violation's own Primitive1 and
        /// Primitive2 are read through separate getters.
        /// </summary>
        void InvolvedPrimitivesClear();

        /// <summary>
        /// The two violation points are returned as TCoordPoint values, in Coord units.
        /// </summary>
        TCoordPoint GetState_ViolationPt1();
        TCoordPoint GetState_ViolationPt2();
        [return: MarshalAsAttribute(UnmanagedType.I1)] bool GetState_IsHoleClearanceViolation();
        [return: MarshalAsAttribute(UnmanagedType.I1)] bool GetState_ValueIsIntit();
        /// <summary>
        /// The rule value is an int, read in the same slot sequence as the ValueIsIntit flag above.
        /// </summary>
        int GetState_RuleValue();
        /// <summary>
        /// The point is passed in by value and marked In, so the callee gets a copy of the point.
        /// </summary>
        void SetState_ViolationPt1([In] TCoordPoint argValue);
        void SetState_ViolationPt2([In] TCoordPoint argValue);
        void SetState_IsHoleClearanceViolation([In, MarshalAsAttribute(UnmanagedType.I1)] bool argValue);
        void SetState_ValueIsIntit([In, MarshalAsAttribute(UnmanagedType.I1)] bool argValue);
        void SetState_RuleValue([In] int argValue);

        /// <summary>
        /// These placeholders exist only to fill vtable slots, so the slot count matches the native
        /// interface. Never call them. The numeric suffixes 0 to 7 give their slot order. Keep
        /// them, so that any member added after them lands in the right slot.
        /// </summary>
        void DoNotUse_GetState_Layer1_0();
        void DoNotUse_GetState_Layer2_1();
        void DoNotUse_GetState_ViolationPt3D1_2();
        void DoNotUse_GetState_ViolationPt3D2_3();

        void DoNotUse_SetState_Layer1_4();
        void DoNotUse_SetState_Layer2_5();
        void DoNotUse_SetState_ViolationPt3D1_6();
        void DoNotUse_SetState_ViolationPt3D2_7();
    }
}
