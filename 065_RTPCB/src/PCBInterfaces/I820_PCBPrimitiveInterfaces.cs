/*
 * Declares COM-visible, IUnknown-based interfaces that managed code uses to call into native PCB
 * objects: one large interface with state getters and setters, geometry, editing and membership
 * calls, plus several small single-purpose interfaces. No implementation lives here, so every call
 * crosses the interop boundary and the attributes are the whole binary contract. Each Guid is the
 * interface ID matched during QueryInterface, declaration order fixes each method's vtable slot,
 * and the MarshalAs choices fix how booleans, strings and interface pointers are laid out on the
 * native side. A managed reference to a COM object becomes usable through one of these types by
 * casting it, which triggers that QueryInterface.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Diagnostics.CodeAnalysis;
using rt_basic;
using Basic;
using RT_PCB;
namespace PCBInterfaces
{
    /// <summary>
    /// With InterfaceIsIUnknown, members inherited from the listed base interfaces take no slots in
    /// this interface's vtable, so its layout comes only from the members declared below, in order
    /// after IUnknown's three methods; inserting, removing or reordering a member shifts every
    /// later slot and makes existing native callers invoke the wrong method.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("420A886D-3A7F-489A-9B8C-F3EAF4C6FE8D")]
    public interface IPCB_ObjectClassCluster : IPCB_ObjectClass3, RT_PCB.IPCB_ObjectClass2, RT_PCB.IPCB_ObjectClass, RT_PCB.IPCB_Primitive
    {
        /// <summary>
        /// The returned interface pointer is wrapped in a runtime callable wrapper, and a null
        /// native pointer arrives as a null reference, so callers must check before use.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IPCB_Board GetState_Board();
        /// <summary>
        /// No member here carries PreserveSig, so the runtime treats each native method as
        /// returning an HRESULT with this C# return value as a trailing out parameter, and a
        /// failing HRESULT is thrown as an exception instead of being returned.
        /// </summary>
        RT_PCB.TObjectId GetState_ObjectID();
        RT_PCB.TV6_Layer GetState_Layer();
        /// <summary>
        /// I1 makes the boolean a single byte; without it COM interop would assume a two-byte
        /// VARIANT_BOOL, so a native return of 1 would be read together with an unrelated second
        /// byte and could come back wrong.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_Selected();
        void SetState_Selected([MarshalAs(UnmanagedType.I1)] bool argb);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsPreRoute();
        void SetState_IsPreRoute([MarshalAs(UnmanagedType.I1)] bool argb);
        /// <summary>
        /// The index is passed through unchanged as a 32-bit int; nothing on the managed side
        /// checks its range before the native call.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_InSelectionMemory(int argIndex);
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
        void SetState_Board([MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_Board argBoard);
        void SetState_Layer(RT_PCB.TV6_Layer argLayer);
        /// <summary>
        /// A string return without MarshalAs still defaults to BSTR in COM interop, so it behaves
        /// like the explicitly marked BStr members: the marshaller copies it into a managed string
        /// and frees the native BSTR.
        /// </summary>
        string GetState_ObjectIDString();
        string GetState_Identifier();
        string GetState_DescriptorString();
        string GetState_DetailString();
        string GetState_UniqueId();
        string GetState_Handle();
        /// <summary>
        /// In marks the string as copied to native code only, and changes the callee makes to its
        /// buffer are not copied back.
        /// </summary>
        void SetState_UniqueID([In] string argValue);
        /// <summary>
        /// The index is an unsigned 16-bit value from 0 to 65535, so a caller narrowing an int in
        /// an unchecked context wraps, for example 70000 becomes 70000 - 65536 = 4464.
        /// </summary>
        ushort GetState_Index();
        void SetState_Index(ushort argIndex);
        int GetState_UnionIndex();
        void SetState_UnionIndex(int argValue);
        RT_PCB.TPlaneConnectStyle GetState_PowerPlaneConnectStyle();
        int GetState_ReliefConductorWidth();
        int GetState_ReliefEntries();
        int GetState_ReliefAirGap();
        int GetState_PasteMaskExpansion();
        int GetState_SolderMaskExpansion();
        int GetState_PowerPlaneClearance();
        int GetState_PowerPlaneReliefExpansion();
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IPCB_Net GetState_Net();
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IPCB_Component GetState_Component();
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IPCB_Polygon GetState_Polygon();
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IPCB_Coordinate GetState_Coordinate();
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IPCB_Dimension GetState_Dimension();
        RT_PCB.TViewableObjectID GetState_ViewableObjectID();
        void SetState_Net([MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_Net argValue);
        void SetState_Component([MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_Component argValue);
        void SetState_Polygon([MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_Polygon argValue);
        void SetState_Coordinate([MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_Coordinate argValue);
        void SetState_Dimension([MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_Dimension argValue);
        /// <summary>
        /// nint matches the native pointer size, so the value is 8 bytes in a 64-bit process and 4
        /// bytes in a 32-bit one and must not be stored in an int.
        /// </summary>
        nint I_ObjectAddress();
        /// <summary>
        /// TCoordRect is returned by value through the hidden out parameter, so its managed field
        /// layout must match the native structure exactly.
        /// </summary>
        Basic.TCoordRect BoundingRectangle();
        Basic.TCoordRect BoundingRectangleForSelection();
        Basic.TCoordRect BoundingRectangleForPainting();
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsHidden();
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsFreePrimitive();
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsSaveable(RT_PCB.TAdvPCBFileFormatVersion argVer);
        void MoveByXY(int argX, int argY);
        void MoveToXY(int argX, int argY);
        void RotateBy(double argngle);
        void FlipXY(int argxis, RT_PCB.TMirrorOperation argMirrOp);
        void Mirror(int argxis, RT_PCB.TMirrorOperation argMirrOp);
        void SwapLayerPairs();
        void GraphicallyInvalidate();
        void BeginModify();
        void EndModify();
        void CancelModify();
        /// <summary>
        /// The StringBuilder is marshalled as a caller-allocated wide-character buffer whose size
        /// comes from its Capacity, and what the native side writes is copied back after the call,
        /// so it has to be sized before calling.
        /// </summary>
        void Export_ToParameters([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParams);
        int RequiredParamterSpace();
        void SetState_V7Layer(Basic.TV7_Layer argL);
        Basic.TV7_Layer GetState_V7Layer();
        Basic.TCoordRect BoundingRectangleChildren();
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IPCB_Primitive Replicate();
        /// <summary>
        /// All eight arguments are passed by value in this order, with the floats as 4-byte singles
        /// and argColor as an unsigned 32-bit value, so the native method must take the same types
        /// in the same order.
        /// </summary>
        void SetState_Preview([MarshalAs(UnmanagedType.I1)] bool argEnable, uint argColor, float argOpacity, int argz, int argHeight, float argsx, float argsy, float argSZ);
        RT_PCB.TClassMemberKind GetState_MemberKind();
        string GetState_Name();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_SuperClass();
        /// <summary>
        /// argI is passed unchecked; the managed side does not compare it with the member count
        /// before calling.
        /// </summary>
        string GetState_MemberName(int argI);
        void SetState_MemberKind(RT_PCB.TClassMemberKind argValue);
        void SetState_Name(string argValue);
        void SetState_SuperClass([MarshalAs(UnmanagedType.I1)] bool argValue);
        void AddMemberByName(string argName);
        void AddMember([MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_Primitive argP);
        void RemoveMember([MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_Primitive argP);
        void RemoveAllMembers();
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsMember(string argS);
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsLayerMember(RT_PCB.TV6_Layer argL);
        void AddLayerMember(RT_PCB.TV6_Layer argL);
        void RemoveLayerMember(RT_PCB.TV6_Layer argL);
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsValidObjectKind([MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_Primitive argP);
        string GetState_DisplayName();
        int GetState_MembersCount();
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsMember_IPCB_ObjectClass2([MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_Primitive argP);
        /// <summary>
        /// Marshalling binds by slot position, not by name, so this suffixed name only keeps it a
        /// separate C# member from the one-argument GetState_MemberName above.
        /// </summary>
        string GetState_MemberName_IPCB_ObjectClass2(RT_PCB.TClassMemberKind argKind, int argI);
        int GetState_MembersCountByKind(RT_PCB.TClassMemberKind argKind);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_SchAutoGenerated();
        void SetState_SchAutoGenerated([MarshalAs(UnmanagedType.I1)] bool argSchAutoGenerated);
        /// <summary>
        /// In applies to the interface pointer only; the callee still receives a live reference to
        /// the same list object and can call its methods.
        /// </summary>
        void AddMemberPrimitivesToContainer_Predicate_IsClassClusterMember([MarshalAs(UnmanagedType.Interface), In] rt_basic.IInterfaceList argPrimsList);
        void AddMemberPrimitivesToContainer([MarshalAs(UnmanagedType.Interface), In] rt_basic.IInterfaceList argPrimsList);
        [return: MarshalAs(UnmanagedType.I1)]
        bool Modified();
        int Container_Count();
        /// <summary>
        /// The explicit BStr repeats the default for COM string returns and matches the other
        /// string getters.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string Container_At(int argI);
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsClusterMember([MarshalAs(UnmanagedType.Interface), In] RT_PCB.IPCB_Primitive argP);
        void RemoveMemberByName([In] string argName);
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IPCB_WideStrings GetState_MemberClasses(RT_PCB.TClassMemberKind argKind);
        void AddMemberByName_IPCB_ObjectClassCluster(RT_PCB.TClassMemberKind argKind, [In] string argName);
    }
    /// <summary>
    /// A separate Guid makes this an independent interface reached by its own QueryInterface, not a
    /// base of the cluster interface.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("E9AF6351-96E4-4330-9BBF-6A49799051E3")]
    public interface IPCB_ObjectClusteredClass
    {
        /// <summary>
        /// Its single method sits in the first slot after IUnknown's three methods, and the enum
        /// argument crosses as its underlying integer value.
        /// </summary>
        void AddMemberByName(RT_PCB.TClassMemberKind argKind, [In] string argName);
    }
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("7716B287-3BC9-451D-A77C-217E92E2A553")]
    public interface IPCB_OriginalDimension_SaveLoadParameters
    {
        /// <summary>
        /// With no parameters or return value, the only outcome the caller sees is success or an
        /// exception raised from a failing HRESULT.
        /// </summary>
        void MendBrokenDimension();
    }
    /// <summary>
    /// As with the cluster interface, the base interface's members take no slots here, so the
    /// vtable holds just the two members declared below.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("CDCDA51E-2259-4BFC-A53D-C935CE7175C7")]
    public interface IPCB_OutsideBoardComponentClass : IPCB_ComponentSubSetObjectClass
    {
        /// <summary>
        /// TAutoGeneratedClassKind is unqualified and resolves through the using directives at the
        /// top, so a same-named type in another imported namespace would make it ambiguous.
        /// </summary>
        TAutoGeneratedClassKind GetState_ComponentSubSetKind();
        void SetState_ComponentSubSetKind(TAutoGeneratedClassKind argValue);
    }
    /// <summary>
    /// Only the members declared in this body make up this interface's vtable, in declaration
    /// order, even though it extends the base template-link interface.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("76F92858-C079-450B-98D1-AA446ECF0796")]
    public interface IPCB_PadViaTemplateLink2 : RT_PCB.IPCB_PadViaTemplateLink
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_LibraryID();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_TemplateID();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_RevisionID();
        void SetState_LibraryID([MarshalAs(UnmanagedType.BStr), In] string argValue);
        void SetState_TemplateID([MarshalAs(UnmanagedType.BStr), In] string argValue);
        void SetState_RevisionID([MarshalAs(UnmanagedType.BStr), In] string argValue);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetFullTemplateID();
        /// <summary>
        /// The destination is typed as the base interface, so any object exposing
        /// RT_PCB.IPCB_PadViaTemplateLink can be passed, including one that does not implement this
        /// extended interface.
        /// </summary>
        void CopyTo([MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_PadViaTemplateLink argDest);
        void Clear();
        /// <summary>
        /// argPrefix has no In attribute, but a string passed by value is in-only by default, so
        /// all three trailing arguments behave the same way.
        /// </summary>
        void Export_ToParameters([MarshalAs(UnmanagedType.Interface), In] Object argParameters, [MarshalAs(UnmanagedType.BStr), In] string argKey, [MarshalAs(UnmanagedType.BStr)] string argPrefix);
        void Import_FromParameters([MarshalAs(UnmanagedType.Interface), In] Object argParameters, [MarshalAs(UnmanagedType.BStr), In] string argKey, [MarshalAs(UnmanagedType.BStr)] string argPrefix);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsLoaded();
        /// <summary>
        /// In on a by-value bool repeats the default direction, and I1 again fixes it at one byte.
        /// </summary>
        void SetState_IsLoaded([MarshalAs(UnmanagedType.I1), In] bool argValue);
    }
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("5ABF2281-F46D-4BBB-AB47-7D3B66504F4C")]
    public interface IPCB_PercentController
    {
        /// <summary>
        /// The message crosses as a BSTR copied for the call, and argAllowAbort as a single byte.
        /// </summary>
        void InitPercent([MarshalAs(UnmanagedType.BStr), In] string argMessage, [MarshalAs(UnmanagedType.I1)] bool argAllowAbort);
        void ResetPercent();
        void UpdatePercent();
        /// <summary>
        /// The progress value is passed as a raw 32-bit int with no managed-side range check.
        /// </summary>
        void UpdatePercentByNumber(int argProgress);
        void SetTotalPercentCount(int argTotal);
    }
    /// <summary>
    /// Like the interfaces above, this one declares only its own two slots after IUnknown.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("1875D684-BEB3-4269-B18C-A397F2F2598C")]
    public interface IPCB_PinPairsManager_SaveLoadParameters
    {
        /// <summary>
        /// The string parameter defaults to BSTR and is copied in; a null native pointer returned
        /// for the pin pair arrives as a null reference.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IPCB_PinPair CreatePinPairFromPinString([In] string argPins);
        /// <summary>
        /// Both strings are copied to native code only, and the parameter order matters because the
        /// two arguments share the same type and would not be caught if swapped.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IPCB_PinPair CreatePinPairFromUIDsString([In] string argPins, [In] string argIDs);
    }
}
