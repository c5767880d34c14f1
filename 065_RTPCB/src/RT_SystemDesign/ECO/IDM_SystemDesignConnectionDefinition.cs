/*
 * Declares the COM contract for a system-design connection definition held by native code. It
 * repeats, in the same order, the shared object members used by the connection and entry
 * interfaces. After those come definition-specific slots: an id, two entries each with a raw
 * value, a mapped value and a name, harness names, merging with another definition, and a list of
 * entry-name pairs read and written by index. The runtime assigns vtable slots in declaration
 * order, so the order of every member must stay as the native object lays it out.
 */
using System;
using System.Runtime.InteropServices;

namespace RT_SystemDesign.ECO
{
    /// <summary>
    /// This is an early-bound IUnknown interface, so slot position is the only link to native code;
    /// reordering members or changing the Guid breaks the binding or the cast.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("78CC7733-C838-4EE0-B686-61235D3708B0")]
    public interface IDM_SystemDesignConnectionDefinition : IDM_SystemDesignBaseDefinition
    {
        /// <summary>
        /// The returned address is pointer-sized and matches the bitness of the process.
        /// </summary>
        nint DM_ObjectAdress();
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_Workspace.IParameter DM_Parameters(int argIndex);
        int DM_ParameterCount();
        /// <summary>
        /// Every bool in this interface is marshalled as one byte (I1) rather than the four-byte
        /// default.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_IsInferredObject();
        int DM_LocationX();
        int DM_LocationY();
        int DM_GeneralField();
        /// <summary>
        /// The marshaller copies each BStr result into a managed string and frees the native
        /// buffer.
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
        /// Interface results come back as runtime callable wrappers, or null for a null pointer.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_Workspace.IDocument DM_OwnerDocument();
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
        nint DM_PCBObjectHandle();
        nint DM_SCHObjectHandle();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_PcbHandle();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_SchHandle();
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_Workspace.IVHDLEntity DM_VHDLEntity();
        [return: MarshalAs(UnmanagedType.Interface)]
        object DM_GetVCSProject();
        void DM_SetVCSProject([In] [MarshalAs(UnmanagedType.Interface)] object argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_IsFormulaString([MarshalAs(UnmanagedType.BStr)] string argFormula);
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_CalculateParameterValue([MarshalAs(UnmanagedType.Interface)] RT_Workspace.IParameter argParameter);
        RT_Workspace.TWorkspaceObjectId DM_ObjectKind();
        void DM_ParameterChangesClear();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_GetStringParameterValue([In] [MarshalAs(UnmanagedType.BStr)] string argParameterName);
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_Workspace.IParameter DM_GetParameterByName([In] [MarshalAs(UnmanagedType.BStr)] string argParameterName);
        void DM_AddParameterBase([MarshalAs(UnmanagedType.BStr)] string argName, [MarshalAs(UnmanagedType.BStr)] string argValue);
        void DM_DoCrossProbeBase();
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_IsDDMObject();
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_IsDDMHarnessObject();
        /// <summary>
        /// Each rectangle is returned by value as a copy.
        /// </summary>
        rt_basic.TRect DM_BoundingRectangle();
        rt_basic.TRect DM_BoundingRectangle_Full();
        rt_basic.TRect DM_BoundingRectangle_Designator();
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_IsObjectDestroyed();
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_IsPartOfReuseBlock();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_UniqueId();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_Designator();
        /// <summary>
        /// Slots from here on are specific to connection definitions.
        /// </summary>
        int DM_GetSdId();
        int DM_GetEntry1();
        /// <summary>
        /// Each entry has a raw id and a separately stored mapped id. The mapped value has its own
        /// setter, taking a plain int by value.
        /// </summary>
        int DM_GetMappedEntry1();
        void DM_SetMappedEntry1(int argEntryId);
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_GetEntry1Name();
        int DM_GetEntry2();
        /// <summary>
        /// This is the same getter and setter pair as for the first entry, applied to the second.
        /// </summary>
        int DM_GetMappedEntry2();
        void DM_SetMappedEntry2(int argEntryId);
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_GetEntry2Name();
        /// <summary>
        /// [In] marshals the string one way only, so native changes to it are not copied back.
        /// </summary>
        void DM_SetHarnessNames([In] [MarshalAs(UnmanagedType.BStr)] string argHarnessNames);
        /// <summary>
        /// The other definition is passed into native code as an interface pointer, marshalled in
        /// only.
        /// </summary>
        void MergeWith([In] [MarshalAs(UnmanagedType.Interface)] IDM_SystemDesignConnectionDefinition argOther);
        /// <summary>
        /// This count pairs with the two indexed methods below, which read and write one pair of
        /// entry names at a time.
        /// </summary>
        int DM_GetConnectionCount();
        /// <summary>
        /// The two ref BStr arguments are marshalled both ways. Their current values go in, and
        /// whatever strings native code leaves in them replace the managed references. The result
        /// is a one-byte bool.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_GetConnection(int argIndex, [MarshalAs(UnmanagedType.BStr)] ref string argEntry1, [MarshalAs(UnmanagedType.BStr)] ref string argEntry2);
        /// <summary>
        /// Both names are [In] BStr arguments, so this call only sends values and reads nothing
        /// back.
        /// </summary>
        void DM_SetConnection(int argIndex, [In] [MarshalAs(UnmanagedType.BStr)] string argEntry1, [In] [MarshalAs(UnmanagedType.BStr)] string argEntry2);
    }
}
