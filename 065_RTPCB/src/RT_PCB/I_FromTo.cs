/*
 * Declares the COM contract for a from-to connection or ratline primitive, exposing the whole
 * IPCB_Primitive surface plus its own pad and net members. The interface derives straight from
 * IUnknown, so each caller binds to a slot by its position in declaration order. .NET COM interop
 * builds that table only from members declared on the interface itself, which is why the
 * primitive's accessors appear here again ahead of the from-to ones. Adding, removing or
 * reordering any member shifts every later slot and breaks binary agreement with the native
 * object. Booleans cross as single bytes and object references as interface pointers.
 */
using System;
using System.Runtime.InteropServices;

using Melnotro.Dxp.Interfaces;

using RT_Workspace;

namespace RT_PCB
{
    //--

    // "A PCB FromTo connection object or ratlines. "
    // A "from-to connector" is part of Routing Topology.
    //   and it does not exist in PCB document file.
    //   (they only exist in memory when a document is loaded and placed in Board object).
    // Comment: This can actually be either a ratline or a FromTo connection (depending where it is used)
    // this door is open through IPCB_Primitive interfaces.

    [ ComVisible(true),
      Guid("2C079373-C9D7-4E07-89A3-60AD3C3E7202"),
      InterfaceType(ComInterfaceType.InterfaceIsIUnknown)
    ] public interface IPCB_FromTo : IPCB_Primitive
    {
        /// <summary>
        /// Returns the owning board as an interface pointer wrapped for managed use, and
        /// SetState_Board further down stores it.
        /// </summary>
        [return:MarshalAs(UnmanagedType.Interface)]
        IPCB_Board GetState_Board(  );
        TObjectId GetState_ObjectID(  );
        TV6_Layer GetState_Layer(  );
        [return:MarshalAs(UnmanagedType.I1)]
        bool GetState_Selected(  );
        /// <summary>
        /// Each Get/Set pair reads or writes one flag. The I1 attribute makes the flag travel as a
        /// single byte, so dropping it would fall back to the four-byte BOOL default and misread
        /// the native value.
        /// </summary>
        void SetState_Selected([MarshalAs(UnmanagedType.I1)] bool argb);
        [return:MarshalAs(UnmanagedType.I1)]
        bool GetState_IsPreRoute(  );
        void SetState_IsPreRoute([MarshalAs(UnmanagedType.I1)] bool argb);
        /// <summary>
        /// Selection-memory flags are kept per slot, chosen by argIndex, and the setter takes the
        /// same index.
        /// </summary>
        [return:MarshalAs(UnmanagedType.I1)]
        bool GetState_InSelectionMemory(int argIndex);
        void SetState_InSelectionMemory(int argIndex, [MarshalAs(UnmanagedType.I1)] bool argValue);
        [return:MarshalAs(UnmanagedType.I1)]
        bool GetState_PadCacheRobotFlag(  );
        void SetState_PadCacheRobotFlag([MarshalAs(UnmanagedType.I1)] bool argValue);
        [return:MarshalAs(UnmanagedType.I1)]
        bool GetState_Enabled(  );
        void SetState_Enabled([MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// Besides the plain Enabled flag there is a direct form and one form per owner kind (net,
        /// polygon, component, coordinate, dimension), each with its own setter.
        /// </summary>
        [return:MarshalAs(UnmanagedType.I1)]
        bool GetState_Enabled_Direct(  );
        void SetState_Enabled_Direct([MarshalAs(UnmanagedType.I1)] bool argValue);
        [return:MarshalAs(UnmanagedType.I1)]
        bool GetState_Enabled_vNet(  );
        void SetState_Enabled_vNet([MarshalAs(UnmanagedType.I1)] bool argValue);
        [return:MarshalAs(UnmanagedType.I1)]
        bool GetState_Enabled_vPolygon(  );
        void SetState_Enabled_vPolygon([MarshalAs(UnmanagedType.I1)] bool argValue);
        [return:MarshalAs(UnmanagedType.I1)]
        bool GetState_Enabled_vComponent(  );
        void SetState_Enabled_vComponent([MarshalAs(UnmanagedType.I1)] bool argValue);
        [return:MarshalAs(UnmanagedType.I1)]
        bool GetState_Enabled_vCoordinate(  );
        void SetState_Enabled_vCoordinate([MarshalAs(UnmanagedType.I1)] bool argValue);
        [return:MarshalAs(UnmanagedType.I1)]
        bool GetState_Enabled_vDimension(  );
        void SetState_Enabled_vDimension([MarshalAs(UnmanagedType.I1)] bool argValue);
        [return:MarshalAs(UnmanagedType.I1)]
        bool GetState_Used(  );
        void SetState_Used([MarshalAs(UnmanagedType.I1)] bool argValue);
        [return:MarshalAs(UnmanagedType.I1)]
        bool GetState_DRCError(  );
        void SetState_DRCError([MarshalAs(UnmanagedType.I1)] bool argValue);
        [return:MarshalAs(UnmanagedType.I1)]
        bool GetState_MiscFlag1(  );
        void SetState_MiscFlag1([MarshalAs(UnmanagedType.I1)] bool argValue);
        [return:MarshalAs(UnmanagedType.I1)]
        bool GetState_MiscFlag2(  );
        void SetState_MiscFlag2([MarshalAs(UnmanagedType.I1)] bool argValue);
        [return:MarshalAs(UnmanagedType.I1)]
        bool GetState_MiscFlag3(  );
        void SetState_MiscFlag3([MarshalAs(UnmanagedType.I1)] bool argValue);
        [return:MarshalAs(UnmanagedType.I1)]
        bool GetState_EnableDraw(  );
        void SetState_EnableDraw([MarshalAs(UnmanagedType.I1)] bool argValue);
        [return:MarshalAs(UnmanagedType.I1)]
        bool GetState_Moveable(  );
        void SetState_Moveable([MarshalAs(UnmanagedType.I1)] bool argValue);
        [return:MarshalAs(UnmanagedType.I1)]
        bool GetState_UserRouted(  );
        void SetState_UserRouted([MarshalAs(UnmanagedType.I1)] bool argValue);
        [return:MarshalAs(UnmanagedType.I1)]
        bool GetState_TearDrop(  );
        void SetState_TearDrop([MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// Tenting and test-point flags come as a general form plus top and bottom sides, and each
        /// is read and written on its own.
        /// </summary>
        [return:MarshalAs(UnmanagedType.I1)]
        bool GetState_IsTenting(  );
        void SetState_IsTenting([MarshalAs(UnmanagedType.I1)] bool argValue);
        [return:MarshalAs(UnmanagedType.I1)]
        bool GetState_IsTenting_Top(  );
        void SetState_IsTenting_Top([MarshalAs(UnmanagedType.I1)] bool argValue);
        [return:MarshalAs(UnmanagedType.I1)]
        bool GetState_IsTenting_Bottom(  );
        void SetState_IsTenting_Bottom([MarshalAs(UnmanagedType.I1)] bool argValue);
        [return:MarshalAs(UnmanagedType.I1)]
        bool GetState_IsTestPoint_Top(  );
        void SetState_IsTestPoint_Top([MarshalAs(UnmanagedType.I1)] bool argValue);
        [return:MarshalAs(UnmanagedType.I1)]
        bool GetState_IsTestPoint_Bottom(  );
        void SetState_IsTestPoint_Bottom([MarshalAs(UnmanagedType.I1)] bool argValue);
        [return:MarshalAs(UnmanagedType.I1)]
        bool GetState_IsAssyTestPoint_Top(  );
        void SetState_IsAssyTestPoint_Top([MarshalAs(UnmanagedType.I1)] bool argValue);
        [return:MarshalAs(UnmanagedType.I1)]
        bool GetState_IsAssyTestPoint_Bottom(  );
        void SetState_IsAssyTestPoint_Bottom([MarshalAs(UnmanagedType.I1)] bool argValue);
        [return:MarshalAs(UnmanagedType.I1)]
        bool GetState_IsKeepout(  );
        void SetState_IsKeepout([MarshalAs(UnmanagedType.I1)] bool argValue);
        [return:MarshalAs(UnmanagedType.I1)]
        bool GetState_AllowGlobalEdit(  );
        void SetState_AllowGlobalEdit([MarshalAs(UnmanagedType.I1)] bool argValue);
        [return:MarshalAs(UnmanagedType.I1)]
        bool GetState_PolygonOutline(  );
        void SetState_PolygonOutline([MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// These In* flags occupy separate slots from the owner getters and setters further down
        /// (GetState_Net and the others).
        /// </summary>
        [return:MarshalAs(UnmanagedType.I1)]
        bool GetState_InBoard(  );
        void SetState_InBoard([MarshalAs(UnmanagedType.I1)] bool argValue);
        [return:MarshalAs(UnmanagedType.I1)]
        bool GetState_InPolygon(  );
        void SetState_InPolygon([MarshalAs(UnmanagedType.I1)] bool argValue);
        [return:MarshalAs(UnmanagedType.I1)]
        bool GetState_InComponent(  );
        void SetState_InComponent([MarshalAs(UnmanagedType.I1)] bool argValue);
        [return:MarshalAs(UnmanagedType.I1)]
        bool GetState_InNet(  );
        void SetState_InNet([MarshalAs(UnmanagedType.I1)] bool argValue);
        [return:MarshalAs(UnmanagedType.I1)]
        bool GetState_InCoordinate(  );
        void SetState_InCoordinate([MarshalAs(UnmanagedType.I1)] bool argValue);
        [return:MarshalAs(UnmanagedType.I1)]
        bool GetState_InDimension(  );
        void SetState_InDimension([MarshalAs(UnmanagedType.I1)] bool argValue);
        [return:MarshalAs(UnmanagedType.I1)]
        bool GetState_DrawAsPreview(  );
        void SetState_DrawAsPreview([MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// This one is a getter only, with no matching setter in the table.
        /// </summary>
        [return:MarshalAs(UnmanagedType.I1)]
        bool GetState_IsElectricalPrim();
        void SetState_Board([MarshalAs(UnmanagedType.Interface)] IPCB_Board argBoard);
        void SetState_Layer(TV6_Layer argLayer);
        /// <summary>
        /// Plain string returns on a COM interface marshal as BSTR by default, so the callee
        /// allocates each string and the marshaller frees it after copying it into managed memory.
        /// </summary>
        string GetState_ObjectIDString(  );
        string GetState_Identifier(  );
        string GetState_DescriptorString(  );
        string GetState_DetailString(  );
        string GetState_UniqueId(  );
        string GetState_Handle(  );
        void SetState_UniqueID([In]string argValue);
        /// <summary>
        /// Index is an unsigned 16-bit value ranging from 0 to 65535, while UnionIndex is a signed
        /// 32-bit int.
        /// </summary>
        ushort GetState_Index(  );
        void SetState_Index(ushort argIndex);
        int GetState_UnionIndex(  );
        void SetState_UnionIndex(int argValue);
        /// <summary>
        /// Plane connection and relief settings are read-only here and are plain integers, except
        /// for the connect style enum.
        /// </summary>
        TPlaneConnectStyle GetState_PowerPlaneConnectStyle(  );
        int GetState_ReliefConductorWidth(  );
        int GetState_ReliefEntries(  );
        int GetState_ReliefAirGap(  );
        int GetState_PasteMaskExpansion(  );
        int GetState_SolderMaskExpansion(  );
        int GetState_PowerPlaneClearance(  );
        int GetState_PowerPlaneReliefExpansion(  );
        /// <summary>
        /// Owner objects come back as interface pointers, and each has a setter in the group that
        /// follows.
        /// </summary>
        [return:MarshalAs(UnmanagedType.Interface)]
        IPCB_Net GetState_Net(  );
        [return:MarshalAs(UnmanagedType.Interface)]
        IPCB_Component GetState_Component(  );
        [return:MarshalAs(UnmanagedType.Interface)]
        IPCB_Polygon GetState_Polygon(  );
        [return:MarshalAs(UnmanagedType.Interface)]
        IPCB_Coordinate GetState_Coordinate(  );
        [return:MarshalAs(UnmanagedType.Interface)]
        IPCB_Dimension GetState_Dimension(  );
        TViewableObjectID GetState_ViewableObjectID(  );
        void SetState_Net([MarshalAs(UnmanagedType.Interface)] IPCB_Net argValue);
        void SetState_Component([MarshalAs(UnmanagedType.Interface)] IPCB_Component argValue);
        void SetState_Polygon([MarshalAs(UnmanagedType.Interface)] IPCB_Polygon argValue);
        void SetState_Coordinate([MarshalAs(UnmanagedType.Interface)] IPCB_Coordinate argValue);
        void SetState_Dimension([MarshalAs(UnmanagedType.Interface)] IPCB_Dimension argValue);
        /// <summary>
        /// Returns the native object address as a pointer-sized integer, 32 or 64 bits wide
        /// depending on the process.
        /// </summary>
        nint I_ObjectAddress(  );
        //-------------------------
        Basic.TCoordRect BoundingRectangle(  );
        /// <summary>
        /// Selection and painting each get their own rectangle, returned by value like
        /// BoundingRectangle above.
        /// </summary>
        Basic.TCoordRect BoundingRectangleForSelection(  );
        Basic.TCoordRect BoundingRectangleForPainting(  );
        [return:MarshalAs(UnmanagedType.I1)]
        bool IsHidden(  );
        [return:MarshalAs(UnmanagedType.I1)]
        bool IsFreePrimitive(  );
        /// <summary>
        /// Takes the target file format version and answers with a one-byte boolean.
        /// </summary>
        [return:MarshalAs(UnmanagedType.I1)]
        bool IsSaveable(TAdvPCBFileFormatVersion argVer);
        /// <summary>
        /// MoveByXY takes integer offsets, and MoveToXY takes an absolute integer position.
        /// </summary>
        void MoveByXY(int argX, int argY);
        void MoveToXY(int argX, int argY);
        /// <summary>
        /// Rotation takes a double angle, while flip and mirror take an integer axis position plus
        /// a TMirrorOperation.
        /// </summary>
        void RotateBy(double argngle);
        void FlipXY(int argxis, TMirrorOperation argMirrOp);
        void Mirror(int argxis, TMirrorOperation argMirrOp);
        void SwapLayerPairs(  );
        void GraphicallyInvalidate(  );
        void BeginModify(  );
        void EndModify(  );
        void CancelModify(  );
        /// <summary>
        /// A StringBuilder marshalled as LPWStr is passed as a writable wide-character buffer sized
        /// by the builder's capacity, so the callee can fill only up to that capacity and the
        /// builder needs enough room before the call.
        /// </summary>
        void Export_ToParameters([MarshalAs(UnmanagedType.LPWStr)] System.Text.StringBuilder argParams);
        int RequiredParamterSpace(  );
        /// <summary>
        /// The V7 layer accessors sit beside the TV6_Layer accessors near the top, and the two are
        /// distinct slots.
        /// </summary>
        void SetState_V7Layer(Basic.TV7_Layer argL);
        Basic.TV7_Layer GetState_V7Layer(  );

        // The bounding rectangle of self and all children objects (shape-based primatives only - i.e. pads only - else equivalent to BoundingRectangle)
        Basic.TCoordRect BoundingRectangleChildren(  );
        /// <summary>
        /// Replicate hands back the base IPCB_Primitive interface, so a caller that needs the
        /// from-to members must cast the result to IPCB_FromTo.
        /// </summary>
        [return:MarshalAs(UnmanagedType.Interface)]
        IPCB_Primitive Replicate(  );
        //--------------------
        void SetState_Preview([MarshalAs(UnmanagedType.I1)]bool argEnable,
                              uint argColor, float argOpacity,
                              int argz, int argHeight,
                              float argsx, float argsy, float argSZ);
        /// <summary>
        /// The from-to members start here. The from pad, to pad and net are held as names, and
        /// their setters take strings.
        /// </summary>
        string GetState_FromPad();
        string GetState_ToPad();
        string GetState_NetName();
        void SetState_FromPad(string argValue);
        void SetState_ToPad(string argValue);
        void SetState_NetName(string argValue);

        /// <summary>
        /// GetNet, GetFromPad and GetToPad return the objects themselves rather than the names
        /// above.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)] IPCB_Net GetNet();
        [return: MarshalAs(UnmanagedType.Interface)] IPCB_Pad GetFromPad();
        [return: MarshalAs(UnmanagedType.Interface)] IPCB_Pad GetToPad();

        /// <summary>
        /// Routed length comes back as a plain signed int.
        /// </summary>
        int  GetState_RoutedLength();
    }

}
