/*
 * Declares a COM object that answers the same object queries as the first block of ICrossSheet and
 * adds annotation state. That state covers a schematic handle and logical designator, a designator
 * lock with new and old designator strings, and a maximum part count and part id. The part id also
 * has its own lock and new and old values. The vtable follows declaration order, so the annotation
 * methods sit in fixed slots after the shared block.
 */
using rt_basic;
using System;
using System.Runtime.InteropServices;

namespace RT_Workspace
{
    [ComVisible(true)]
    [Guid("8ac6f8f6-3ff6-4f17-ab57-55c2b206737b")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDDMAnnotationObject : IDMObject
    {
        /// <summary>
        /// DM_ObjectAdress through DM_IsPartOfReuseBlock repeat, in the same order, the opening
        /// members of ICrossSheet. The annotation methods start only after this block, so it must
        /// stay intact for their slots to hold.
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

        void DM_SetVCSProject([In][MarshalAs(UnmanagedType.Interface)] object argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_IsFormulaString([MarshalAs(UnmanagedType.BStr)] string argFormula);

        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_CalculateParameterValue([MarshalAs(UnmanagedType.Interface)] IParameter argParameter);

        TWorkspaceObjectId DM_ObjectKind();

        void DM_ParameterChangesClear();

        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_GetStringParameterValue([In][MarshalAs(UnmanagedType.BStr)] string argParameterName);

        [return: MarshalAs(UnmanagedType.Interface)]
        IParameter DM_GetParameterByName([In][MarshalAs(UnmanagedType.BStr)] string argParameterName);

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

        /// <summary>
        /// GetSchHandle is a separate slot from DM_SchHandle above. Both return a BSTR, and nothing
        /// here requires them to agree.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetSchHandle();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetLogicalDesignator();

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsDesignatorLocked();

        /// <summary>
        /// The bool is marshalled as one byte. It has no [In], but by-value parameters are passed
        /// in only, so it matches the [In] parameters elsewhere.
        /// </summary>
        void SetDesignatorLocked([MarshalAs(UnmanagedType.I1)] bool argLocked);

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetNewDesignator();

        void SetNewDesignator([MarshalAs(UnmanagedType.BStr)] string argDesignator);

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetOldDesignator();

        void SetOldDesignator([MarshalAs(UnmanagedType.BStr)] string argDesignator);

        /// <summary>
        /// The part values are plain 32-bit ints. The part-id lock and the new and old part ids
        /// below follow the same get/set pattern as the designator members.
        /// </summary>
        int GetMaxPartCount();

        int GetPartId();

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsPartIdLocked();

        void SetPartIdLocked([MarshalAs(UnmanagedType.I1)] bool argLocked);

        int GetNewPartId();

        void SetNewPartId(int argPartId);

        int GetOldPartId();
        /// <summary>
        /// SetOldPartId is the last slot. Further methods must be appended below it so the slots
        /// above keep their positions.
        /// </summary>
        void SetOldPartId(int argPartId);
    }
}
