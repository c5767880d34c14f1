/*
 * Declares the COM contract for a system-design entry definition held by native code. It starts
 * with the same shared object members, in the same order, as the connection and
 * connection-definition interfaces. It then adds entry-specific slots: an id, a designator,
 * termination and entry types, two matching-id strings and a display name. Some of these slots
 * have setters and others are read-only here. The runtime lays out the vtable from these
 * declarations in order, so each call reaches native code only through its slot position.
 */
using System;
using System.Runtime.InteropServices;

namespace RT_SystemDesign.ECO
{
    /// <summary>
    /// This interface is early-bound through IUnknown. Reordering or removing a member shifts later
    /// slots, and a changed Guid stops the native object from being cast to it.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("81120F15-B3C3-433C-B9B4-C5FEE042EB11")]
    public interface IDM_SystemDesignEntryDefinition : IDM_SystemDesignBaseDefinition
    {
        /// <summary>
        /// The result is pointer-sized, following the process bitness.
        /// </summary>
        nint DM_ObjectAdress();
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_Workspace.IParameter DM_Parameters(int argIndex);
        int DM_ParameterCount();
        /// <summary>
        /// One-byte I1 marshalling is used for every bool here. The four-byte default would misread
        /// the native result.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_IsInferredObject();
        int DM_LocationX();
        int DM_LocationY();
        int DM_GeneralField();
        /// <summary>
        /// BStr results are copied to managed strings and the native buffers are freed by the
        /// marshaller.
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
        /// Interface results are wrapped for managed use, and a null pointer becomes null.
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
        /// Rectangles are returned by value.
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
        /// The entry-definition members begin here, after the shared slots.
        /// </summary>
        int DM_GetSdId();
        /// <summary>
        /// A separate slot from DM_Designator above, although both return a BStr.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_GetDesignator();
        /// <summary>
        /// The termination type is exchanged as a plain int, with a setter further down. The entry
        /// type has only a getter in this interface.
        /// </summary>
        int DM_GetTerminationType();
        int DM_GetEntryType();
        void DM_SetTerminationType(int argTerminationType);
        /// <summary>
        /// The first matching-id string has only a getter here. The second, below, can also be set.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_GetMatchingIdSd();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_GetMatchingIdHar();
        /// <summary>
        /// The argument is named for several unique ids, but it crosses as one [In] BStr, so any
        /// joining or splitting happens in the string itself.
        /// </summary>
        void DM_SetMatchingIdHar([In] [MarshalAs(UnmanagedType.BStr)] string argUniqueIds);
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_GetDisplayName();
        /// <summary>
        /// The display name is set through a one-way [In] BStr and read back through the getter
        /// above.
        /// </summary>
        void DM_SetDisplayName([In] [MarshalAs(UnmanagedType.BStr)] string argDisplayName);
    }
}
