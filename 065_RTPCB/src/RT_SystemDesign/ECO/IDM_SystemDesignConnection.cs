/*
 * Declares the COM contract through which managed code reaches a system-design connection object
 * that lives in native code. Every call goes straight to the native object; nothing is computed on
 * the managed side. The object members shared with the two definition interfaces come first:
 * parameters, location, descriptor and cross-probe strings, owner document, net and sheet indexes,
 * handles and bounding rectangles. The connection-specific queries follow: its type, its physical
 * connections and its module entries. Because the interface is IUnknown-based, the runtime maps
 * methods to vtable slots strictly in declaration order.
 */
using System;
using System.Runtime.InteropServices;

namespace RT_SystemDesign.ECO
{
    /// <summary>
    /// Without IDispatch there is no late binding, so callers bind only by slot position. Moving,
    /// removing or inserting a method shifts every later slot and sends calls to the wrong native
    /// function. Changing the Guid makes the cast from the native object fail.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("5BBFD2EF-8FDA-4FA2-9265-2E8DD93F5F08")]
    public interface IDM_SystemDesignConnection : IDM_SystemDesignObject
    {
        /// <summary>
        /// nint is pointer-sized, so the returned address is 32 or 64 bits to match the process.
        /// </summary>
        nint DM_ObjectAdress();
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_Workspace.IParameter DM_Parameters(int argIndex);
        int DM_ParameterCount();
        /// <summary>
        /// I1 marshals the result as a single byte. Without it the default four-byte Win32 BOOL
        /// would be read and the upper bytes would be taken as part of the value.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_IsInferredObject();
        int DM_LocationX();
        int DM_LocationY();
        int DM_GeneralField();
        /// <summary>
        /// For BStr returns, the marshaller copies the native BSTR into a managed string and then
        /// frees the BSTR, so callers never release it themselves.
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
        /// Interface returns arrive wrapped in a runtime callable wrapper; a null native pointer
        /// comes back as null.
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
        /// <summary>
        /// This is typed only as object, so the caller receives a wrapper with no compile-time
        /// interface. The setter below passes a pointer into the native side only.
        /// </summary>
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
        /// TRect is returned by value, so each call yields a fresh copy of the rectangle.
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
        /// The members from here on are specific to connections and sit after all the shared slots.
        /// </summary>
        TSdConnectionType DM_ConnectionType();
        int DM_PhysicalConnectionCount();
        /// <summary>
        /// This indexed accessor is paired with the count just above; the entry accessor below
        /// follows the same pattern.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IDM_SystemDesignPhysicalConnection DM_PhysicalConnections(int argIndex);
        int DM_EntryCount();
        [return: MarshalAs(UnmanagedType.Interface)]
        IDM_SystemDesignModuleEntry DM_Entries(int argIndex);
    }
}
