/*
 * Declares an IUnknown-only COM interface for a device sheet folder that builds on
 * IDeviceSheetFolder. It restates the data-model object members and adds folder path queries. COM
 * interop takes vtable slots only from members declared directly on an interface, so the restated
 * DM_ members sit here in slot order ahead of the three folder methods. Inserting or reordering
 * any member shifts every later slot. Strings marshal as BSTRs and booleans as single bytes.
 */
using System;
using System.Runtime.InteropServices;

using rt_basic;
using RT_PCB;
using RT_Workspace;
using Rt_Schematic;

namespace WS_Interfaces
{
    /// <summary>
    /// The fixed GUID is the interface identity COM uses in QueryInterface. Changing it makes
    /// existing native implementations stop answering for this interface.
    /// </summary>
    [Guid("E4E63F5C-3B05-4C5F-A283-DAFAE8DC1397"), ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IWSM_DeviceSheetFolder : IDeviceSheetFolder
    {
        /// <summary>
        /// Returns a raw native address that the runtime neither reference-counts nor tracks. It is
        /// only meaningful while the underlying object lives.
        /// </summary>
        IntPtr DM_ObjectAdress();

        [return: MarshalAs(UnmanagedType.Interface)]
        IParameter DM_Parameters(int argIndex);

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

        /// <summary>
        /// These handles pass through as untyped native pointers, unlike the BSTR-returning
        /// DM_PcbHandle and DM_SchHandle below.
        /// </summary>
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

        void DM_SetVCSProject([In, MarshalAs(UnmanagedType.Interface)] object argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_IsFormulaString([MarshalAs(UnmanagedType.BStr)] string argFormula);

        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_CalculateParameterValue([MarshalAs(UnmanagedType.Interface)] IParameter argParameter);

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
        /// TRect comes back by value, so its managed layout must match the native structure for all
        /// three rectangle queries.
        /// </summary>
        TRect DM_BoundingRectangle();

        TRect DM_BoundingRectangle_Full();

        TRect DM_BoundingRectangle_Designator();

        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_IsObjectDestroyed();

        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_IsPartOfReuseBlock();

        /// <summary>
        /// Returns a BSTR. RawFolderPath below is a separate method and need not return the same
        /// string.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_FolderPath();

        /// <summary>
        /// Marshaled as a one-byte boolean. Without I1, the runtime would expect a two-byte
        /// VARIANT_BOOL.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_IncludeSubFolders();

        [return: MarshalAs(UnmanagedType.BStr)]
        string RawFolderPath();
    }
}
