/*
 * Declares the COM vtable contract through which managed code reads a constraint object owned by
 * native code: its parameters, location, descriptor and cross-probe strings, owner document, net
 * and sheet indices, bounding rectangles, and its kind and data strings. The interface is
 * IUnknown-based, so the runtime binds each method to a slot by its position in this declaration.
 * The shared object members therefore come first and the constraint-specific ones follow at the
 * end. Strings cross as BSTRs and booleans as single bytes, so each attribute must match the
 * native signature.
 */
using rt_basic;
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace RT_Workspace
{
    /// <summary>
    /// The IID must equal the one the native side answers QueryInterface with; any other value
    /// makes the cast to this interface fail.
    /// </summary>
    [Guid("FA72E967-FEE8-48CE-8E10-2A8FDD97FA28")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [ComVisible(true)]
    public interface IConstraint : IDMObject
    {
        /// <summary>
        /// Returns a pointer-sized integer, so the value keeps its full width in both 32-bit and
        /// 64-bit processes.
        /// </summary>
        nint DM_ObjectAdress();

        /// <summary>
        /// Paired with DM_ParameterCount to index the object's parameters; each result is a runtime
        /// callable wrapper around a native interface pointer.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IParameter DM_Parameters(int argIndex);

        /// <summary>
        /// No member uses PreserveSig, so each declared return is the native method's out-retval
        /// parameter, and a failing HRESULT from native code surfaces as a COMException.
        /// </summary>
        int DM_ParameterCount();

        /// <summary>
        /// Marshalled as a one-byte boolean; without the attribute the runtime would expect the
        /// four-byte Win32 BOOL.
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

        nint DM_PCBObjectHandle();

        nint DM_SCHObjectHandle();

        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_PcbHandle();

        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_SchHandle();

        [return: MarshalAs(UnmanagedType.Interface)]
        IVHDLEntity DM_VHDLEntity();

        /// <summary>
        /// Typed as object, so the caller gets an untyped wrapper and must cast it to the interface
        /// it needs; DM_SetVCSProject takes the same kind of pointer back.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        object DM_GetVCSProject();

        void DM_SetVCSProject([MarshalAs(UnmanagedType.Interface)][In] object argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_IsFormulaString([MarshalAs(UnmanagedType.BStr)] string argFormula);

        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_CalculateParameterValue([MarshalAs(UnmanagedType.Interface)] IParameter argParameter);

        TWorkspaceObjectId DM_ObjectKind();

        void DM_ParameterChangesClear();

        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_GetStringParameterValue([MarshalAs(UnmanagedType.BStr)][In] string argParameterName);

        [return: MarshalAs(UnmanagedType.Interface)]
        IParameter DM_GetParameterByName([MarshalAs(UnmanagedType.BStr)][In] string argParameterName);

        void DM_AddParameterBase([MarshalAs(UnmanagedType.BStr)] string argName, [MarshalAs(UnmanagedType.BStr)] string argValue);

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
        /// DM_Kind and DM_Data are the only members beyond the shared object slots, so they occupy
        /// the last vtable positions.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_Kind();

        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_Data();

    }
}
