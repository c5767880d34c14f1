/*
 * Declares the COM contract for a native group of constraints. It has the same object slots as
 * IConstraint, followed by strings naming the group's target and source and an indexed view of the
 * IConstraint objects it holds. The IUnknown-based layout binds every method to a vtable slot by
 * position. Inserting, removing or reordering a member therefore shifts every later slot and
 * breaks calls into native code. To walk the group, read DM_ConstraintCount and fetch each member
 * through DM_Constraints.
 */
using rt_basic;
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace RT_Workspace
{
    /// <summary>
    /// Identifies this interface to QueryInterface; it differs from the IConstraint IID, so a group
    /// and a single constraint are requested separately.
    /// </summary>
    [Guid("66ECB8B5-2566-49FD-A482-D9B3215971F3")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [ComVisible(true)]
    public interface IConstraintGroup : IDMObject
    {
        /// <summary>
        /// These shared members are restated rather than inherited because a COM-visible interface
        /// derived in .NET does not carry its base interface's methods in its own vtable.
        /// </summary>
        nint DM_ObjectAdress();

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
        /// The target and the source are each given as a kind string plus an id string, all
        /// returned as BSTRs that the runtime frees after converting them.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_TargetKindString();

        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_TargetId();

        /// <summary>
        /// Gives the count that bounds the index passed to DM_Constraints.
        /// </summary>
        int DM_ConstraintCount();

        /// <summary>
        /// Returns a wrapper over a native IConstraint, so the result can be used through all of
        /// that interface's members, including DM_Kind and DM_Data.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IConstraint DM_Constraints(int argIndex);

        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_SourceKindString();

        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_SourceId();
    }
}
