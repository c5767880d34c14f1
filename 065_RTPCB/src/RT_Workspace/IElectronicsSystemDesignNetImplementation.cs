/*
 * Declares a second early-bound COM interface that exposes the same base object members as the net
 * interface, followed by three name queries. DM_Implementation on IElectronicsSystemDesignNet
 * returns it. Like that interface, it is dispatched purely by vtable slot position.
 */
using System;
using System.Runtime.InteropServices;

namespace RT_Workspace
{
    /// <summary>
    /// This Guid differs from the net interface's, so QueryInterface can tell the two apart even
    /// though their first slots are the same.
    /// </summary>
    [ComVisible(true)]
    [Guid("440F662E-B64F-45E4-8EEF-907BD1BA08A9")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IElectronicsSystemDesignNetImplementation : IDMObject
    {
        /// <summary>
        /// Base members are redeclared here in the same order as in IElectronicsSystemDesignNet,
        /// because the runtime does not inherit vtable slots for COM interfaces. Both blocks must
        /// stay in step with the native layout.
        /// </summary>
        nint DM_ObjectAdress();
        /// <summary>
        /// A null native pointer comes back as null rather than as a wrapper.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IParameter DM_Parameters(int argIndex);
        int DM_ParameterCount();
        /// <summary>
        /// Marshaled as a one-byte boolean, so the native side must not return a four-byte BOOL.
        /// </summary>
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
        /// These are pointer-sized handles whose width follows the process bitness.
        /// </summary>
        nint DM_PCBObjectHandle();
        nint DM_SCHObjectHandle();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_PcbHandle();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_SchHandle();
        [return: MarshalAs(UnmanagedType.Interface)]
        IVHDLEntity DM_VHDLEntity();
        [return: MarshalAs(UnmanagedType.Interface)]
        object DM_GetVCSProject();
        void DM_SetVCSProject([In] [MarshalAs(UnmanagedType.Interface)] object argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_IsFormulaString([MarshalAs(UnmanagedType.BStr)] string argFormula);
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_CalculateParameterValue([MarshalAs(UnmanagedType.Interface)] IParameter argParameter);
        TWorkspaceObjectId DM_ObjectKind();
        void DM_ParameterChangesClear();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_GetStringParameterValue([In] [MarshalAs(UnmanagedType.BStr)] string argParameterName);
        [return: MarshalAs(UnmanagedType.Interface)]
        IParameter DM_GetParameterByName([In] [MarshalAs(UnmanagedType.BStr)] string argParameterName);
        void DM_AddParameterBase([MarshalAs(UnmanagedType.BStr)] string argName, [MarshalAs(UnmanagedType.BStr)] string argValue);
        void DM_DoCrossProbeBase();
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_IsDDMObject();
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_IsDDMHarnessObject();
        /// <summary>
        /// Returned by value as the shared rectangle struct, so its layout must match the native
        /// one.
        /// </summary>
        rt_basic.TRect DM_BoundingRectangle();
        rt_basic.TRect DM_BoundingRectangle_Full();
        rt_basic.TRect DM_BoundingRectangle_Designator();
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_IsObjectDestroyed();
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_IsPartOfReuseBlock();
        /// <summary>
        /// These three members sit after the base block, so new members can only be appended below
        /// them without disturbing existing slots. Each returns a BSTR that the marshaler frees
        /// after copying.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_DisplayName();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_AssignedInterfaceName();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_AssignedNetName();
    };
}
