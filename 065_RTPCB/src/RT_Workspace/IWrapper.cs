/*
 * Declares a COM-visible, IUnknown-based interface whose members return an object's parameters,
 * coordinates, descriptive and cross-probe strings, owning document, indices, native handles and
 * bounding rectangles, and add or look up parameters by name. Every string crosses as a BSTR,
 * every bool as a one-byte value, and related objects as interface pointers, including IWrapper
 * itself for grouped objects. The vtable follows declaration order, so the sequence of members is
 * part of the binary contract with whatever implements or calls it.
 */
using rt_basic;
using System;
using System.Runtime.InteropServices;


namespace RT_Workspace
{
    /// <summary>
    /// The Guid is the interface ID that QueryInterface matches, so a cast to IWrapper across COM
    /// succeeds only while it equals the ID the other side uses; InterfaceIsIUnknown lays out the
    /// three IUnknown slots followed by these methods in declaration order.
    /// </summary>
    [Guid("3D2B0015-929E-4593-925F-4249FCAC61A9")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IWrapper: IDMObject
    {
        /// <summary>
        /// Returned as a raw IntPtr, so the runtime neither reference-counts nor frees what it
        /// points to and its lifetime is not managed here.
        /// </summary>
        IntPtr DM_ObjectAdress();

        [return: MarshalAs(UnmanagedType.Interface)]
        IParameter DM_Parameters(int argIndex);
        int DM_ParameterCount();

        /// <summary>
        /// UnmanagedType.I1 makes the bool a single byte instead of the default COM VARIANT_BOOL,
        /// so a native zero byte reads as false and any nonzero byte as true.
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

        IntPtr DM_PCBObjectHandle();
        IntPtr DM_SCHObjectHandle();

        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_PcbHandle();

        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_SchHandle();

        [return: MarshalAs(UnmanagedType.Interface)]
        IVHDLEntity DM_VHDLEntity();

        /// <summary>
        /// Typed as object, so callers must cast the result to a concrete interface before use;
        /// MarshalAs Interface passes it as an interface pointer rather than as a VARIANT.
        /// </summary>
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


        int DM_GroupedSchObjects_Count();

        [return: MarshalAs(UnmanagedType.Interface)]
        IWrapper DM_GroupedSchObject(int argi);
    }
}
