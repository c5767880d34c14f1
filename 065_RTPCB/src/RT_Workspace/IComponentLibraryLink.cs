using System;
using System.Runtime.InteropServices;
using rt_basic;
using RT_Library;
namespace RT_Workspace
{
    /// <summary>
    /// Host interface IComponentLibraryLink.
    /// </summary>
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IComponentLibraryLink : IDMObject
    {
        new IntPtr DM_ObjectAdress();
        [return: MarshalAs(UnmanagedType.Interface)]
        new IParameter DM_Parameters(int argIndex);
        new int DM_ParameterCount();
        [return: MarshalAs(UnmanagedType.I1)]
        new bool DM_IsInferredObject();
        new int DM_LocationX();
        new int DM_LocationY();
        new int DM_GeneralField();
        [return: MarshalAs(UnmanagedType.BStr)]
        new string DM_LocationString();
        [return: MarshalAs(UnmanagedType.BStr)]
        new string DM_LongDescriptorString();
        [return: MarshalAs(UnmanagedType.BStr)]
        new string DM_ShortDescriptorString();
        [return: MarshalAs(UnmanagedType.BStr)]
        new string DM_ObjectKindString();
        [return: MarshalAs(UnmanagedType.BStr)]
        new string DM_ObjectKindStringForCrossProbe();
        [return: MarshalAs(UnmanagedType.BStr)]
        new string DM_PrimaryCrossProbeString();
        [return: MarshalAs(UnmanagedType.BStr)]
        new string DM_SecondaryCrossProbeString();
        [return: MarshalAs(UnmanagedType.BStr)]
        new string DM_FullCrossProbeString();
        new int DM_ImageIndex();
        [return: MarshalAs(UnmanagedType.Interface)]
        new IDocument DM_OwnerDocument();
        [return: MarshalAs(UnmanagedType.BStr)]
        new string DM_OwnerDocumentName();
        [return: MarshalAs(UnmanagedType.BStr)]
        new string DM_OwnerDocumentFullPath();
        new int DM_CurrentSheetInstanceNumber();
        [return: MarshalAs(UnmanagedType.I1)]
        new bool DM_ValidForNavigation();
        new int DM_NetIndex_Flat();
        new int DM_NetIndex_Sheet();
        new int DM_NetIndex_SubNet();
        new int DM_SheetIndex_Logical();
        new int DM_SheetIndex_Physical();
        new IntPtr DM_PCBObjectHandle();
        new IntPtr DM_SCHObjectHandle();
        [return: MarshalAs(UnmanagedType.BStr)]
        new string DM_PcbHandle();
        [return: MarshalAs(UnmanagedType.BStr)]
        new string DM_SchHandle();
        [return: MarshalAs(UnmanagedType.Interface)]
        new IVHDLEntity DM_VHDLEntity();
        [return: MarshalAs(UnmanagedType.Interface)]
        new object DM_GetVCSProject();
        new void DM_SetVCSProject([In, MarshalAs(UnmanagedType.Interface)] object argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool DM_IsFormulaString([MarshalAs(UnmanagedType.BStr)] string argFormula);
        [return: MarshalAs(UnmanagedType.BStr)]
        new string DM_CalculateParameterValue([MarshalAs(UnmanagedType.Interface)] IParameter argParameter);
        new TWorkspaceObjectId DM_ObjectKind();
        new void DM_ParameterChangesClear();
        [return: MarshalAs(UnmanagedType.BStr)]
        new string DM_GetStringParameterValue([In, MarshalAs(UnmanagedType.BStr)] string argParameterName);
        [return: MarshalAs(UnmanagedType.Interface)]
        new IParameter DM_GetParameterByName([In, MarshalAs(UnmanagedType.BStr)] string argParameterName);
        new void DM_AddParameterBase([MarshalAs(UnmanagedType.BStr)] string argName, [MarshalAs(UnmanagedType.BStr)] string argValue);
        new void DM_DoCrossProbeBase();
        [return: MarshalAs(UnmanagedType.I1)]
        new bool DM_IsDDMObject();
        [return: MarshalAs(UnmanagedType.I1)]
        new bool DM_IsDDMHarnessObject();
        new TRect DM_BoundingRectangle();
        new TRect DM_BoundingRectangle_Full();
        new TRect DM_BoundingRectangle_Designator();
        [return: MarshalAs(UnmanagedType.I1)]
        new bool DM_IsObjectDestroyed();
        [return: MarshalAs(UnmanagedType.I1)]
        new bool DM_IsPartOfReuseBlock();
        TLibIdentifierKind DM_LibIdentifierKind();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_LibraryIdentifier();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_SymbolReference();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_DesignItemID();
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_UseLibraryName();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_SourceLibraryName();
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_UseDBTableName();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_DatabaseTableName();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_VaultGUID();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_ItemGUID();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_RevisionGUID();
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_IsValid();
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_IsLinkedToVault();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_Footprint();
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_IsSameFootprint();
        void DM_SetState_Default();
        void DM_SetState_Component([MarshalAs(UnmanagedType.Interface)] IPart component);
        void DM_SetState_SchComponent(object schComponentObj);
        void DM_SetLibIdentifierKind(TLibIdentifierKind value);
        void DM_SetLibraryIdentifier([MarshalAs(UnmanagedType.BStr)] string value);
        void DM_SetSymbolReference([MarshalAs(UnmanagedType.BStr)] string value);
        void DM_SetDesignItemID([MarshalAs(UnmanagedType.BStr)] string value);
        void DM_SetUseLibraryName([MarshalAs(UnmanagedType.I1)] bool value);
        void DM_SetSourceLibraryName([MarshalAs(UnmanagedType.BStr)] string value);
        void DM_SetUseDBTableName([MarshalAs(UnmanagedType.I1)] bool value);
        void DM_SetDatabaseTableName([MarshalAs(UnmanagedType.BStr)] string value);
        void DM_SetVaultGUID([MarshalAs(UnmanagedType.BStr)] string value);
        void DM_SetItemGUID([MarshalAs(UnmanagedType.BStr)] string value);
        void DM_SetRevisionGUID([MarshalAs(UnmanagedType.BStr)] string value);
        void DM_SetFootprint([MarshalAs(UnmanagedType.BStr)] string value);
        void DM_SetIsSameFootprint([MarshalAs(UnmanagedType.I1)] bool value);
        [return: MarshalAs(UnmanagedType.Interface)]
        IComponentLibraryLink DM_CreateCopy();
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_NeedsVaultNameUpdateInLibraryData();
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_UpdateVaultNameInLibraryData();
    }
}
