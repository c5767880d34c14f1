/*
 * Declares managed views of native COM objects so .NET code can call a host's workspace object
 * model. Four of the five interfaces derive from IDMObject. Each of those four repeats one long
 * common block of members and then adds its own accessors: note text, class members, cluster
 * members by kind, or a job's outputers. IOutputManager stands alone with a single lookup method.
 * Each interface is IUnknown-based, so calls go through vtable slots in declaration order rather
 * than by name. The Guid is the interface identifier a QueryInterface cast asks for, and MarshalAs
 * attributes govern how strings, booleans and interface pointers cross the boundary.
 */
using rt_basic;
using System;
using System.Runtime.InteropServices;

namespace RT_Workspace
{
    // -------------------------------------------------------------------------
    // Path: RT_Workspace.INote
    // -------------------------------------------------------------------------
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("7A65AB9F-FB12-4992-8B71-5855927115CF")]
    public interface INote : ITextFrame, IDMObject
    {
        /// <summary>
        /// The common block, from here through DM_IsPartOfReuseBlock, is declared again even though
        /// the interface inherits IDMObject. For IUnknown-based interop interfaces the runtime lays
        /// out the vtable only from members the interface declares itself. The order must therefore
        /// match the native object slot for slot, and moving, inserting or removing a line would
        /// send every later call to the wrong native method.
        /// </summary>
        IntPtr DM_ObjectAdress();
        /// <summary>
        /// The index is bounded by DM_ParameterCount. Interface marshaling wraps the returned
        /// pointer in a runtime callable wrapper, and a null pointer comes back as null.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IParameter DM_Parameters(
            int argIndex);
        int DM_ParameterCount();
        /// <summary>
        /// UnmanagedType.I1 reads a one-byte boolean. Without it the marshaler would assume a wider
        /// boolean type and read bytes the native side never set.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_IsInferredObject();
        int DM_LocationX();
        int DM_LocationY();
        int DM_GeneralField();
        /// <summary>
        /// BStr marshaling copies the returned BSTR into a managed string and frees the native
        /// buffer, so the callee allocates the text and the caller side releases it.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_LocationString();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_LongDescriptorString();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_ShortDescriptorString();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_ObjectKindString();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_ObjectKindStringForCrossProbe();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_PrimaryCrossProbeString();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_SecondaryCrossProbeString();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_FullCrossProbeString();
        int DM_ImageIndex();
        /// <summary>
        /// The owner document arrives as an IDocument wrapper. Holding it keeps a COM reference
        /// alive until the wrapper is released or collected.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IDocument DM_OwnerDocument();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_OwnerDocumentName();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_OwnerDocumentFullPath();
        int DM_CurrentSheetInstanceNumber();
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_ValidForNavigation();
        int DM_NetIndex_Flat();
        int DM_NetIndex_Sheet();
        int DM_NetIndex_SubNet();
        int DM_SheetIndex_Logical();
        int DM_SheetIndex_Physical();
        /// <summary>
        /// These two return raw IntPtr values that the marshaler passes through untouched. Nothing
        /// here manages the lifetime of whatever they point to or checks that it still exists.
        /// </summary>
        IntPtr DM_PCBObjectHandle();
        IntPtr DM_SCHObjectHandle();
        /// <summary>
        /// Unlike the two IntPtr methods just above, these return BSTR text, so they arrive as
        /// managed strings and need no pointer handling.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_PcbHandle();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_SchHandle();
        [return: MarshalAs(UnmanagedType.Interface)]
        IVHDLEntity DM_VHDLEntity();
        /// <summary>
        /// Declared as object rather than a typed interface, so the caller gets a runtime callable
        /// wrapper and must cast it to the COM interface it expects. That cast triggers a
        /// QueryInterface on the native object.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        object DM_GetVCSProject();
        /// <summary>
        /// [In] limits marshaling to the call direction, so the interface pointer is passed in and
        /// nothing is copied back after the call returns.
        /// </summary>
        void DM_SetVCSProject(
            [In]
            [MarshalAs(UnmanagedType.Interface)] object argValue);
        /// <summary>
        /// The argument string is converted to a newly allocated BSTR for the duration of the call
        /// and released by the marshaler afterwards.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_IsFormulaString(
            [MarshalAs(UnmanagedType.BStr)] string argFormula);
        /// <summary>
        /// Takes an IParameter, such as one returned by DM_Parameters or DM_GetParameterByName, and
        /// returns the computed value as a BSTR copied into a managed string.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_CalculateParameterValue(
            [MarshalAs(UnmanagedType.Interface)] IParameter argParameter);
        TWorkspaceObjectId DM_ObjectKind();
        void DM_ParameterChangesClear();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_GetStringParameterValue(
            [In]
            [MarshalAs(UnmanagedType.BStr)] string argParameterName);
        /// <summary>
        /// The name goes in as an [In] BSTR, and the returned IParameter follows the same wrapper
        /// and null rules as DM_Parameters.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IParameter DM_GetParameterByName(
            [In]
            [MarshalAs(UnmanagedType.BStr)] string argParameterName);
        /// <summary>
        /// Both strings are marshaled as separate BSTRs that exist only for the duration of the
        /// call.
        /// </summary>
        void DM_AddParameterBase(
            [MarshalAs(UnmanagedType.BStr)] string argName,
            [MarshalAs(UnmanagedType.BStr)] string argValue);
        void DM_DoCrossProbeBase();
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_IsDDMObject();
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_IsDDMHarnessObject();
        TRect DM_BoundingRectangle();
        TRect DM_BoundingRectangle_Full();
        TRect DM_BoundingRectangle_Designator();
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_IsObjectDestroyed();
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_IsPartOfReuseBlock();
        /// <summary>
        /// DM_Text and the reference-item pair come after the common block, so their slots follow
        /// it directly. DM_TextReferenceItem takes an index bounded by DM_TextReferenceItemsCount.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_Text();
        int DM_TextReferenceItemsCount();
        [return: MarshalAs(UnmanagedType.Interface)]
        ITextReferenceItem DM_TextReferenceItem(
            int argIndex);
    }

    // -------------------------------------------------------------------------
    // Path: RT_Workspace.IObjectClass
    // -------------------------------------------------------------------------
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("E2936486-5385-4076-9F30-6CDB2FE323D9")]
    public interface IObjectClass : IDMObject
    {
        /// <summary>
        /// The same common block as in INote, in the same order. Each interface carries its own
        /// copy because vtable layout comes only from the interface's own declarations.
        /// </summary>
        IntPtr DM_ObjectAdress();
        [return: MarshalAs(UnmanagedType.Interface)]
        IParameter DM_Parameters(
            int argIndex);
        int DM_ParameterCount();
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_IsInferredObject();
        int DM_LocationX();
        int DM_LocationY();
        int DM_GeneralField();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_LocationString();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_LongDescriptorString();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_ShortDescriptorString();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_ObjectKindString();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_ObjectKindStringForCrossProbe();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_PrimaryCrossProbeString();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_SecondaryCrossProbeString();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_FullCrossProbeString();
        int DM_ImageIndex();
        [return: MarshalAs(UnmanagedType.Interface)]
        IDocument DM_OwnerDocument();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_OwnerDocumentName();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_OwnerDocumentFullPath();
        int DM_CurrentSheetInstanceNumber();
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_ValidForNavigation();
        int DM_NetIndex_Flat();
        int DM_NetIndex_Sheet();
        int DM_NetIndex_SubNet();
        int DM_SheetIndex_Logical();
        int DM_SheetIndex_Physical();
        IntPtr DM_PCBObjectHandle();
        IntPtr DM_SCHObjectHandle();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_PcbHandle();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_SchHandle();
        [return: MarshalAs(UnmanagedType.Interface)]
        IVHDLEntity DM_VHDLEntity();
        [return: MarshalAs(UnmanagedType.Interface)]
        object DM_GetVCSProject();
        void DM_SetVCSProject(
            [In]
            [MarshalAs(UnmanagedType.Interface)] object argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_IsFormulaString(
            [MarshalAs(UnmanagedType.BStr)] string argFormula);
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_CalculateParameterValue(
            [MarshalAs(UnmanagedType.Interface)] IParameter argParameter);
        TWorkspaceObjectId DM_ObjectKind();
        void DM_ParameterChangesClear();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_GetStringParameterValue(
            [In]
            [MarshalAs(UnmanagedType.BStr)] string argParameterName);
        [return: MarshalAs(UnmanagedType.Interface)]
        IParameter DM_GetParameterByName(
            [In]
            [MarshalAs(UnmanagedType.BStr)] string argParameterName);
        void DM_AddParameterBase(
            [MarshalAs(UnmanagedType.BStr)] string argName,
            [MarshalAs(UnmanagedType.BStr)] string argValue);
        void DM_DoCrossProbeBase();
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_IsDDMObject();
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_IsDDMHarnessObject();
        TRect DM_BoundingRectangle();
        TRect DM_BoundingRectangle_Full();
        TRect DM_BoundingRectangle_Designator();
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_IsObjectDestroyed();
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_IsPartOfReuseBlock();
        /// <summary>
        /// DM_Name and the member pair close this vtable. DM_Members returns each member as a BSTR
        /// string rather than an object, with an index bounded by DM_MemberCount.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_Name();
        int DM_MemberCount();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_Members(
            int argIndex);
    }

    // -------------------------------------------------------------------------
    // Path: RT_Workspace.IObjectClassCluster
    // -------------------------------------------------------------------------
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("7C602CA0-A831-41D0-ACFE-61C7BD3F511C")]
    public interface IObjectClassCluster : IDMObject
    {
        /// <summary>
        /// The common block is repeated here in the same order. Its slot positions are what keep
        /// the cluster-specific members below on the right native methods.
        /// </summary>
        IntPtr DM_ObjectAdress();
        [return: MarshalAs(UnmanagedType.Interface)]
        IParameter DM_Parameters(
            int argIndex);
        int DM_ParameterCount();
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_IsInferredObject();
        int DM_LocationX();
        int DM_LocationY();
        int DM_GeneralField();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_LocationString();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_LongDescriptorString();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_ShortDescriptorString();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_ObjectKindString();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_ObjectKindStringForCrossProbe();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_PrimaryCrossProbeString();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_SecondaryCrossProbeString();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_FullCrossProbeString();
        int DM_ImageIndex();
        [return: MarshalAs(UnmanagedType.Interface)]
        IDocument DM_OwnerDocument();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_OwnerDocumentName();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_OwnerDocumentFullPath();
        int DM_CurrentSheetInstanceNumber();
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_ValidForNavigation();
        int DM_NetIndex_Flat();
        int DM_NetIndex_Sheet();
        int DM_NetIndex_SubNet();
        int DM_SheetIndex_Logical();
        int DM_SheetIndex_Physical();
        IntPtr DM_PCBObjectHandle();
        IntPtr DM_SCHObjectHandle();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_PcbHandle();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_SchHandle();
        [return: MarshalAs(UnmanagedType.Interface)]
        IVHDLEntity DM_VHDLEntity();
        [return: MarshalAs(UnmanagedType.Interface)]
        object DM_GetVCSProject();
        void DM_SetVCSProject(
            [In]
            [MarshalAs(UnmanagedType.Interface)] object argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_IsFormulaString(
            [MarshalAs(UnmanagedType.BStr)] string argFormula);
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_CalculateParameterValue(
            [MarshalAs(UnmanagedType.Interface)] IParameter argParameter);
        TWorkspaceObjectId DM_ObjectKind();
        void DM_ParameterChangesClear();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_GetStringParameterValue(
            [In]
            [MarshalAs(UnmanagedType.BStr)] string argParameterName);
        [return: MarshalAs(UnmanagedType.Interface)]
        IParameter DM_GetParameterByName(
            [In]
            [MarshalAs(UnmanagedType.BStr)] string argParameterName);
        void DM_AddParameterBase(
            [MarshalAs(UnmanagedType.BStr)] string argName,
            [MarshalAs(UnmanagedType.BStr)] string argValue);
        void DM_DoCrossProbeBase();
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_IsDDMObject();
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_IsDDMHarnessObject();
        TRect DM_BoundingRectangle();
        TRect DM_BoundingRectangle_Full();
        TRect DM_BoundingRectangle_Designator();
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_IsObjectDestroyed();
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_IsPartOfReuseBlock();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_Name();
        /// <summary>
        /// Member access is split by TPCBClassMemberKind. DM_MemberCount gives the count for one
        /// kind, and DM_MemberObjects and DM_Members take that same kind plus an index below that
        /// count. DM_MemberObjects returns the member as an IDMObject wrapper; DM_Members returns
        /// it as a BSTR string.
        /// </summary>
        int DM_MemberCount(
            TPCBClassMemberKind argKind);
        [return: MarshalAs(UnmanagedType.Interface)]
        IDMObject DM_MemberObjects(
            TPCBClassMemberKind argKind,
            int argIndex);
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_Members(
            TPCBClassMemberKind argKind,
            int argIndex);
        /// <summary>
        /// DM_MemberCountAllKinds takes no kind argument, so it cannot serve as the index bound for
        /// the per-kind calls above.
        /// </summary>
        int DM_MemberCountAllKinds();
        /// <summary>
        /// The other cluster is passed as an interface pointer obtained from its wrapper. The
        /// one-byte result is read through I1 like the other booleans.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_SameAs(
            [MarshalAs(UnmanagedType.Interface)] IObjectClassCluster argOther);
    }

    // -------------------------------------------------------------------------
    // Path: RT_Workspace.IOutputJob
    // -------------------------------------------------------------------------
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("8C7CC7D7-E55A-4B8B-AC7B-89C269A40250")]
    public interface IOutputJob : IDMObject
    {
        /// <summary>
        /// The common block appears a fourth time here, unchanged in order, ahead of the
        /// job-specific members.
        /// </summary>
        IntPtr DM_ObjectAdress();
        [return: MarshalAs(UnmanagedType.Interface)]
        IParameter DM_Parameters(
            int argIndex);
        int DM_ParameterCount();
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_IsInferredObject();
        int DM_LocationX();
        int DM_LocationY();
        int DM_GeneralField();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_LocationString();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_LongDescriptorString();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_ShortDescriptorString();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_ObjectKindString();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_ObjectKindStringForCrossProbe();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_PrimaryCrossProbeString();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_SecondaryCrossProbeString();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_FullCrossProbeString();
        int DM_ImageIndex();
        [return: MarshalAs(UnmanagedType.Interface)]
        IDocument DM_OwnerDocument();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_OwnerDocumentName();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_OwnerDocumentFullPath();
        int DM_CurrentSheetInstanceNumber();
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_ValidForNavigation();
        int DM_NetIndex_Flat();
        int DM_NetIndex_Sheet();
        int DM_NetIndex_SubNet();
        int DM_SheetIndex_Logical();
        int DM_SheetIndex_Physical();
        IntPtr DM_PCBObjectHandle();
        IntPtr DM_SCHObjectHandle();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_PcbHandle();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_SchHandle();
        [return: MarshalAs(UnmanagedType.Interface)]
        IVHDLEntity DM_VHDLEntity();
        [return: MarshalAs(UnmanagedType.Interface)]
        object DM_GetVCSProject();
        void DM_SetVCSProject(
            [In]
            [MarshalAs(UnmanagedType.Interface)] object argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_IsFormulaString(
            [MarshalAs(UnmanagedType.BStr)] string argFormula);
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_CalculateParameterValue(
            [MarshalAs(UnmanagedType.Interface)] IParameter argParameter);
        TWorkspaceObjectId DM_ObjectKind();
        void DM_ParameterChangesClear();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_GetStringParameterValue(
            [In]
            [MarshalAs(UnmanagedType.BStr)] string argParameterName);
        [return: MarshalAs(UnmanagedType.Interface)]
        IParameter DM_GetParameterByName(
            [In]
            [MarshalAs(UnmanagedType.BStr)] string argParameterName);
        void DM_AddParameterBase(
            [MarshalAs(UnmanagedType.BStr)] string argName,
            [MarshalAs(UnmanagedType.BStr)] string argValue);
        void DM_DoCrossProbeBase();
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_IsDDMObject();
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_IsDDMHarnessObject();
        TRect DM_BoundingRectangle();
        TRect DM_BoundingRectangle_Full();
        TRect DM_BoundingRectangle_Designator();
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_IsObjectDestroyed();
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_IsPartOfReuseBlock();
        /// <summary>
        /// DM_JobName, DM_Outputer and DM_OutputerCount follow the common block. DM_Outputer's
        /// index is bounded by DM_OutputerCount, which is declared after it, because declaration
        /// order follows native slot order rather than the order of calls.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_JobName();
        [return: MarshalAs(UnmanagedType.Interface)]
        IOutputer DM_Outputer(
            int argIndex);
        int DM_OutputerCount();
    }

    // -------------------------------------------------------------------------
    // Path: RT_Workspace.IOutputManager
    // -------------------------------------------------------------------------
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("93C9AF93-6138-4C45-BD15-591F62BEF0B7")]
    public interface IOutputManager
    {
        /// <summary>
        /// IOutputManager does not derive from IDMObject, so this is its only method and sits in
        /// the first slot after the three IUnknown slots. It takes a TOutputCategory plus an index
        /// and returns an IPredefinedOutput wrapper, or null for a null pointer.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPredefinedOutput DM_GetPredefinedOutputForCategory(
            TOutputCategory argCategory,
            int argIndex);
    }
}
