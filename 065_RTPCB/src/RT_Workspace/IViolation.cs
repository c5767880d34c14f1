/*
 * Declares a COM interface for a violation object. It exposes location, descriptor and cross-probe
 * strings, parameters, the owner document, net and sheet indices, bounding rectangles, error
 * classification and related objects. Callers reach each method by its slot position, not by name.
 * Strings cross as BSTRs and booleans as single bytes. Under default interop each method natively
 * returns an HRESULT, with the declared result passed back through a hidden pointer. A failing
 * HRESULT surfaces in managed code as an exception.
 */
using System;
using System.Runtime.InteropServices;
using RT_ClientServerInterface;

namespace RT_Workspace
{
    /// <summary>
    /// InterfaceIsIUnknown fixes the vtable to the declaration order below, so inserting, removing
    /// or reordering any member shifts every later slot and breaks native callers. Managed interop
    /// does not lay base-interface methods into a derived vtable, so every slot reachable natively
    /// must be declared here. The Guid is the identity QueryInterface matches.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("C57DD0E6-D63C-44B2-A3AF-E3B9E7274A37")]
    public interface IViolation : IDMObject
    {
        /// <summary>
        /// A bare IntPtr is passed through with no marshaling, so the managed side gains no
        /// ownership of, or lifetime control over, what it points at.
        /// </summary>
        IntPtr DM_ObjectAdress();
        /// <summary>
        /// The result arrives as a COM interface pointer wrapped by the runtime. This declaration
        /// enforces no range on argIndex.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IParameter DM_Parameters(int argIndex);
        int DM_ParameterCount();
        /// <summary>
        /// I1 makes the result a one-byte boolean rather than the default four-byte Win32 BOOL, so
        /// the native side must write exactly one byte. Every other bool here uses the same rule.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_IsInferredObject();
        int DM_LocationX();
        int DM_LocationY();
        int DM_GeneralField();
        /// <summary>
        /// The callee allocates the BSTR with the COM allocator, and the marshaler frees it after
        /// copying it into a managed string.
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
        /// <summary>
        /// Declared as object with MarshalAs Interface, so it crosses as a plain IUnknown pointer,
        /// and the caller must cast to whatever interface it needs.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        object DM_GetVCSProject();
        /// <summary>
        /// [In] makes the argument one-way. It uses the same IUnknown marshaling as the getter
        /// above.
        /// </summary>
        void DM_SetVCSProject([In, MarshalAs(UnmanagedType.Interface)] object argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_IsFormulaString([MarshalAs(UnmanagedType.BStr)] string argFormula);
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_CalculateParameterValue([MarshalAs(UnmanagedType.Interface)] IParameter argParameter);
        /// <summary>
        /// No MarshalAs is given, so the native value must match the managed layout of
        /// TWorkspaceObjectId exactly.
        /// </summary>
        TWorkspaceObjectId DM_ObjectKind();
        void DM_ParameterChangesClear();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_GetStringParameterValue([In, MarshalAs(UnmanagedType.BStr)] string argParameterName);
        [return: MarshalAs(UnmanagedType.Interface)]
        IParameter DM_GetParameterByName([In, MarshalAs(UnmanagedType.BStr)] string argParameterName);
        void DM_AddParameterBase([MarshalAs(UnmanagedType.BStr)] string argName, [MarshalAs(UnmanagedType.BStr)] string argValue);
        void DM_DoCrossProbeBase();
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_IsDDMObject();
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_IsDDMHarnessObject();
        /// <summary>
        /// The TRect result comes back by value through the hidden retval pointer, so its field
        /// layout must agree on both sides. Each of the three rectangle variants is its own slot.
        /// </summary>
        rt_basic.TRect DM_BoundingRectangle();
        rt_basic.TRect DM_BoundingRectangle_Full();
        rt_basic.TRect DM_BoundingRectangle_Designator();
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_IsObjectDestroyed();
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_IsPartOfReuseBlock();
        TErrorKind DM_ErrorKind();
        RT_ClientServerInterface.TErrorLevel DM_ErrorLevel();
        TCompilationStage DM_CompilationStage();
        /// <summary>
        /// argnObject is marshaled as an IDMObject interface pointer.
        /// </summary>
        void DM_AddRelatedObject([MarshalAs(UnmanagedType.Interface)] IDMObject argnObject);
        int DM_RelatedObjectCount();
        [return: MarshalAs(UnmanagedType.Interface)]
        IDMObject DM_RelatedObjects(int argIndex);
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_DescriptorString();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_DetailString();
        /// <summary>
        /// The two connection-code getters occupy adjacent slots, and this order fixes which
        /// position each one holds.
        /// </summary>
        TConnectionCode DM_ConnectionCode1();
        TConnectionCode DM_ConnectionCode2();
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_IsSuppressed();
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_AddToViolationManager();
    }
}
