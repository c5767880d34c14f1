/*
 * Declares the COM contract for an output configuration that generates files or a report and holds
 * parameters, a print scale and mode, a document path, a view name and a variant. Because an
 * IUnknown-based interop interface exposes only its own declared methods, it restates the
 * IDMObject members first and then appends its own. Vtable slots follow declaration order, so the
 * two DM_Generate_OutputFiles overloads are separate slots, and neither can be moved or merged.
 * String results come back as BSTRs, while one generation method fills a caller-owned
 * StringBuilder buffer.
 */
using rt_basic;
using System;
using System.Runtime.InteropServices;
using System.Text;
namespace RT_Workspace
{
    /// <summary>
    /// The IID must stay in step with the native definition for QueryInterface to find this
    /// interface.
    /// </summary>
    [Guid("E8291DFB-BC5B-4F7A-B724-EF3544A42910"), ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IOutputer : IDMObject
    {

        /// <summary>
        /// These are the restated base members, and their order must match the native base
        /// interface slot by slot.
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
        /// This interface's own members start here; each of their slots follows on from the last
        /// restated base member.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_ViewName();

        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_GeneratorName();

        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_EditProperties();

        /// <summary>
        /// The StringBuilder crosses as an LPWStr buffer that the callee may write into. The
        /// marshaler sizes that buffer from the builder's Capacity, so set the Capacity large
        /// enough before the call.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_Generate_OutputFilesTo([MarshalAs(UnmanagedType.BStr)] string argOutputDirectory, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameterOverrides);

        /// <summary>
        /// This has the same name as the ref-string overload further down but takes a separate
        /// vtable slot, so the managed overload chosen decides which native function runs.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_Generate_OutputFiles([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argGeneratedFilename);

        void DM_SetPrintScale(double argPrintScale);

        void DM_SetPrintMode([MarshalAs(UnmanagedType.I1)] bool argFitPrintToPage);

        void DM_SetDocumentPath([MarshalAs(UnmanagedType.BStr)] string argDocPath);

        void DM_ClearParameters();

        void DM_AddParameter([MarshalAs(UnmanagedType.BStr)] string argName, [MarshalAs(UnmanagedType.BStr)] string argValue);

        void DM_DeleteParameter(int argIndex);

        /// <summary>
        /// Both filenames are ref BSTRs, so the callee can replace either value, and the new
        /// strings are copied back into the caller's variables.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_Generate_Report([MarshalAs(UnmanagedType.BStr)] ref string argGeneratedFilename, [MarshalAs(UnmanagedType.BStr)] ref string argTemplateFilename);

        /// <summary>
        /// This overload returns the generated names through a single ref BSTR rather than a
        /// StringBuilder buffer, so no capacity has to be reserved beforehand.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_Generate_OutputFiles([MarshalAs(UnmanagedType.BStr)] ref string argGeneratedFilenames);

        [return: MarshalAs(UnmanagedType.Interface)]
        IPredefinedOutput DM_PredefinedOutput();

        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_SupportsVariants();

        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_GetState_VariantName();

        /// <summary>
        /// [In] on this and the other string setters marks the argument as input only, so nothing
        /// is copied back after the call.
        /// </summary>
        void DM_SetState_VariantName([In][MarshalAs(UnmanagedType.BStr)] string argValue);

        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_GetDescription();

        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_GetDocumentPath();

        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_GetDocumentKind();

        void DM_SetViewName([In][MarshalAs(UnmanagedType.BStr)] string argValue);

        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_SharedConfiguration();

        void DM_SetConfigurationLevelVariant([MarshalAs(UnmanagedType.BStr)] string argVariant);

        void DM_ClearConfigurationLevelVariant();

        TOutputCategory DM_GetOutputCategory();

        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_GetViewName();

        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_GetRawDocumentPath();
    }
}
