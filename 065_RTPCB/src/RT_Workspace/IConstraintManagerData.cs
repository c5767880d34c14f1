/*
 * Declares the COM contract for a block of constraint-manager data held by native code. After the
 * shared object slots it adds a named state with a readable and writable integer id. It also adds
 * a round trip through a serialized string and a comparison against another instance of the same
 * interface. These outcomes come back as one-byte booleans, while native HRESULT failures surface
 * as COMException. Slot order is fixed by declaration order, so new members can only go at the end
 * without moving existing slots.
 */
using rt_basic;
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace RT_Workspace
{
    /// <summary>
    /// The native side must expose this IID for the runtime to hand out this interface; it is
    /// separate from the IIDs of IConstraint and IConstraintGroup.
    /// </summary>
    [Guid("CC82B270-50E2-4501-835E-07D662FBB82B")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [ComVisible(true)]
    public interface IConstraintManagerData : IDMObject
    {
        /// <summary>
        /// Slots from here to DM_IsPartOfReuseBlock mirror, in the same order, the shared object
        /// layout used by IConstraint and IConstraintGroup.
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
        /// GetState_Name has no setter here, so only the id half of the state can be changed from
        /// managed code through this interface.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_Name();

        int GetState_Id();

        void SetState_Id([In] int argId);

        /// <summary>
        /// SerializeToString returns a BSTR of the kind DeserializeFromString accepts.
        /// DeserializeFromString reports its outcome as a one-byte boolean, so a false result
        /// reaches managed code as a value rather than as an exception.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string SerializeToString();

        [return: MarshalAs(UnmanagedType.I1)]
        bool DeserializeFromString([MarshalAs(UnmanagedType.BStr)][In] string argSerializedData);

        /// <summary>
        /// The other instance crosses as an interface pointer of this same type, so only objects
        /// implementing IConstraintManagerData can be compared through this call.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool SameAs([MarshalAs(UnmanagedType.Interface)][In] IConstraintManagerData argOther);

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsValidForComparison();
    }
}
