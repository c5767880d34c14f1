/*
 * Declares an IUnknown-based, COM-visible interface through which managed code reads an object's
 * descriptors, parameters, location, indices, handles and owner document, and sets a few values,
 * all by calling into a native vtable. Each method maps to one slot in declaration order, so
 * callers depend on the layout rather than the names. Strings, booleans and interfaces are
 * marshalled explicitly so both sides agree on their binary form.
 */
using rt_basic;
using System;
using System.Runtime.InteropServices;


namespace RT_Workspace
{
    /// <summary>
    /// This GUID is the interface ID that QueryInterface matches, so changing it makes casting a
    /// native object to this interface fail.
    /// </summary>
    [Guid("E1A2B3C4-D5E6-7890-1234-56789ABCDEF0")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [ComVisible(true)]
    public interface ISystemPort : IDMObject
    {
        /// <summary>
        /// Members are bound by vtable position, because the interface derives from IUnknown only.
        /// Inserting, removing or reordering any declaration shifts every later slot, so calls
        /// reach the wrong native method. nint keeps the address pointer-sized in both 32- and
        /// 64-bit processes.
        /// </summary>
        nint DM_ObjectAdress();

        [return: MarshalAs(UnmanagedType.Interface)]
        IParameter DM_Parameters(int argIndex);

        int DM_ParameterCount();

        /// <summary>
        /// I1 reads the result as a single byte. Without it the marshaller expects a four-byte
        /// Win32 BOOL.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_IsInferredObject();

        int DM_LocationX();
        int DM_LocationY();
        int DM_GeneralField();

        /// <summary>
        /// The native side allocates each returned BSTR, and the marshaller copies it into a
        /// managed string and then frees it.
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
        /// <summary>
        /// This is the setter paired with DM_GetVCSProject. UnmanagedType.Interface on object
        /// passes an IUnknown pointer, so any COM object fits.
        /// </summary>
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

        rt_basic.TRect DM_BoundingRectangle();
        rt_basic.TRect DM_BoundingRectangle_Full();
        rt_basic.TRect DM_BoundingRectangle_Designator();

        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_IsObjectDestroyed();
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_IsPartOfReuseBlock();

        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_Name();
    }
}
