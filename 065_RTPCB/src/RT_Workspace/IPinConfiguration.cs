/*
 * Exposes a pin configuration to COM callers. It starts with the shared IDMObject prefix that also
 * opens IPart and IPartProperties, then adds four pin members: a designator, a list of function
 * strings read by index against a count, and a symbolic name. Apart from four void calls in the
 * shared prefix, every member returns a value.
 */
using rt_basic;
using System;
using System.Runtime.InteropServices;

namespace RT_Workspace
{
    /// <summary>
    /// The GUID and IUnknown layout tie native callers to this exact member order, so a member can
    /// only be appended at the end.
    /// </summary>
    [ComVisible(true)]
    [Guid("5D4D9965-C912-4675-BD7D-D00B69A0DB63")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPinConfiguration : IDMObject
    {
        /// <summary>
        /// The prefix from here through DM_IsPartOfReuseBlock is repeated because IUnknown-based
        /// interop builds the vtable only from members declared directly on this interface.
        /// </summary>
        IntPtr DM_ObjectAdress();
        [return: MarshalAs(UnmanagedType.Interface)]
        IParameter DM_Parameters(int argIndex);
        [return: MarshalAs(UnmanagedType.I4)]
        int DM_ParameterCount();
        /// <summary>
        /// This is marshalled as I1, one signed byte, like its counterpart in IPart, while the
        /// other bools in the prefix use U1.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_IsInferredObject();
        [return: MarshalAs(UnmanagedType.I4)]
        int DM_LocationX();
        [return: MarshalAs(UnmanagedType.I4)]
        int DM_LocationY();
        [return: MarshalAs(UnmanagedType.I4)]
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
        [return: MarshalAs(UnmanagedType.I4)]
        int DM_ImageIndex();
        [return: MarshalAs(UnmanagedType.Interface)]
        IDocument DM_OwnerDocument();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_OwnerDocumentName();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_OwnerDocumentFullPath();
        [return: MarshalAs(UnmanagedType.I4)]
        int DM_CurrentSheetInstanceNumber();
        [return: MarshalAs(UnmanagedType.U1)]
        bool DM_ValidForNavigation();
        [return: MarshalAs(UnmanagedType.I4)]
        int DM_NetIndex_Flat();
        [return: MarshalAs(UnmanagedType.I4)]
        int DM_NetIndex_Sheet();
        [return: MarshalAs(UnmanagedType.I4)]
        int DM_NetIndex_SubNet();
        [return: MarshalAs(UnmanagedType.I4)]
        int DM_SheetIndex_Logical();
        [return: MarshalAs(UnmanagedType.I4)]
        int DM_SheetIndex_Physical();
        IntPtr DM_PCBObjectHandle();
        IntPtr DM_SCHObjectHandle();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_PcbHandle();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_SchHandle();
        [return: MarshalAs(UnmanagedType.Interface)]
        IVHDLEntity DM_VHDLEntity();
        [return: MarshalAs(UnmanagedType.IUnknown)]
        object DM_GetVCSProject();
        void DM_SetVCSProject([In][MarshalAs(UnmanagedType.IUnknown)] object argValue);
        [return: MarshalAs(UnmanagedType.U1)]
        bool DM_IsFormulaString([MarshalAs(UnmanagedType.BStr)] string argFormula);
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_CalculateParameterValue(
            [MarshalAs(UnmanagedType.Interface)] IParameter argParameter);
        TWorkspaceObjectId DM_ObjectKind();
        void DM_ParameterChangesClear();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_GetStringParameterValue([In][MarshalAs(UnmanagedType.BStr)] string argParameterName);
        [return: MarshalAs(UnmanagedType.Interface)]
        IParameter DM_GetParameterByName([In][MarshalAs(UnmanagedType.BStr)] string argParameterName);
        void DM_AddParameterBase([MarshalAs(UnmanagedType.BStr)] string argName, [MarshalAs(UnmanagedType.BStr)] string argValue);
        void DM_DoCrossProbeBase();
        [return: MarshalAs(UnmanagedType.U1)]
        bool DM_IsDDMObject();
        [return: MarshalAs(UnmanagedType.U1)]
        bool DM_IsDDMHarnessObject();
        TRect DM_BoundingRectangle();
        TRect DM_BoundingRectangle_Full();
        TRect DM_BoundingRectangle_Designator();
        [return: MarshalAs(UnmanagedType.U1)]
        bool DM_IsObjectDestroyed();
        [return: MarshalAs(UnmanagedType.U1)]
        bool DM_IsPartOfReuseBlock();
        /// <summary>
        /// The pin-specific members start here; each string crosses as a BSTR that the marshaller
        /// frees after copying it.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_PinDesignator();
        /// <summary>
        /// DM_Function takes a plain int index with no MarshalAs and returns one BSTR per call, so
        /// reading every function means one call per index up to the value this count returns.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I4)]
        int DM_FunctionsCount();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_Function(int argIndex);
        /// <summary>
        /// This is the last vtable slot.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_SymbolicName();
    }
}
