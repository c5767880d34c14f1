/*
 * Describes, as an IUnknown-based COM interface, an output job that both answers generic
 * design-object queries (parameters, location, descriptors, cross-probe strings, owner document,
 * net and sheet indices, bounding rectangles) and manages output generation. Job state is read and
 * written through Get/Set pairs: variant scope and name, target medium, printer, prefix,
 * configuration and project. Outputer configurations and output media sit in ordered lists edited
 * by add, move-before, remove and rename calls. Generation, folder creation, printing brackets and
 * publish-file lists then act on that state. Strings cross as BSTRs and booleans as single bytes.
 */
#pragma warning disable 1591

namespace WS_Interfaces
{
    using VARIANT=System.Object;
    using WString=System.String;
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    using Melnotro.Comobject;
    using Melnotro.Integrationserver;
    using RT_UITypeEditor;
    using Melnotro;
    using etpl211;
    using Rt_Basic;
    using RT_Workspace;
    using rt_basic;

    /// <summary>
    /// Interface IWSM_OutputJob
    /// Represents the COM interface based on IUnknown
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("CEFE9509-FC57-4DDE-9AC5-CDB7E3643C4C")]
    public interface IWSM_OutputJob : RT_Workspace.IOutputJob, RT_Workspace.IDMObject
    {
        /// <summary>
        /// Raw IntPtr results are native addresses the runtime neither tracks nor frees; the same
        /// holds for the PCB and SCH object handles below.
        /// </summary>
        IntPtr DM_ObjectAdress();
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_Workspace.IParameter DM_Parameters(Int32 argIndex);
        Int32 DM_ParameterCount();
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_IsInferredObject();
        Int32 DM_LocationX();
        Int32 DM_LocationY();
        Int32 DM_GeneralField();
        /// <summary>
        /// For BStr returns the marshaler copies the native BSTR into a managed string and frees
        /// the BSTR, so the callee must allocate it for the caller to own.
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
        Int32 DM_ImageIndex();
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_Workspace.IDocument DM_OwnerDocument();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_OwnerDocumentName();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_OwnerDocumentFullPath();
        Int32 DM_CurrentSheetInstanceNumber();
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_ValidForNavigation();
        Int32 DM_NetIndex_Flat();
        Int32 DM_NetIndex_Sheet();
        Int32 DM_NetIndex_SubNet();
        Int32 DM_SheetIndex_Logical();
        Int32 DM_SheetIndex_Physical();
        IntPtr DM_PCBObjectHandle();
        IntPtr DM_SCHObjectHandle();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_PcbHandle();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_SchHandle();
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_Workspace.IVHDLEntity DM_VHDLEntity();
        /// <summary>
        /// UnmanagedType.Interface on an object makes this travel as an IUnknown pointer, not a
        /// VARIANT structure, whatever the alias is called; the setter below expects the same form.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        VARIANT DM_GetVCSProject();
        void DM_SetVCSProject([In, MarshalAs(UnmanagedType.Interface)] VARIANT argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_IsFormulaString([MarshalAs(UnmanagedType.BStr)]string argFormula);
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_CalculateParameterValue([MarshalAs(UnmanagedType.Interface)] RT_Workspace.IParameter argParameter);
        RT_Workspace.TWorkspaceObjectId DM_ObjectKind();
        void DM_ParameterChangesClear();
        /// <summary>
        /// The [In] BStr argument is copied to the callee only, and nothing is marshaled back.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_GetStringParameterValue([In, MarshalAs(UnmanagedType.BStr)] WString argParameterName);
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_Workspace.IParameter DM_GetParameterByName([In, MarshalAs(UnmanagedType.BStr)] WString argParameterName);
        void DM_AddParameterBase([MarshalAs(UnmanagedType.BStr)]string argName, [MarshalAs(UnmanagedType.BStr)]string argValue);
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
        string DM_JobName();
        /// <summary>
        /// DM_Outputer and DM_OutputerCount hand out RT_Workspace.IOutputer, while the
        /// configuration editors further down take WS_Interfaces.IWSM_Outputer, so callers need the
        /// interface each method names.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_Workspace.IOutputer DM_Outputer(Int32 argIndex);
        Int32 DM_OutputerCount();
        /// <summary>
        /// The getter and setter exchange the scope by value with no MarshalAs, so the type's own
        /// default marshaling applies in both directions.
        /// </summary>
        RT_Workspace.TOutputJobVariantScope GetJobVariantScope();
        void SetJobVariantScope([In] RT_Workspace.TOutputJobVariantScope argTargetPrinter);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetConfigurationLevelVariant();
        void SetConfigurationLevelVariant([In, MarshalAs(UnmanagedType.BStr)] WString argValue);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetJobVariantName();
        void SetJobVariantName([In, MarshalAs(UnmanagedType.BStr)] WString argValue);
        /// <summary>
        /// The medium can be set as an interface here or by name through SetTargetOutputMediumName;
        /// the interface declares no link between the two.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        WS_Interfaces.IWSM_OutputMedium GetTargetOutputMedium();
        void SetTargetOutputMedium([In, MarshalAs(UnmanagedType.Interface)] WS_Interfaces.IWSM_OutputMedium argOutputMedium);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetSilentFileGeneration();
        void SetSilentFileGeneration([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetTargetOutputMediumName();
        void SetTargetOutputMediumName([In, MarshalAs(UnmanagedType.BStr)] WString argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        WS_Interfaces.IWSM_EnhancedPrinterInfo GetTargetPrinter();
        void SetTargetPrinter([In, MarshalAs(UnmanagedType.Interface)] WS_Interfaces.IWSM_EnhancedPrinterInfo argValue);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetTargetPrefix();
        void SetTargetPrefix([In, MarshalAs(UnmanagedType.BStr)] WString argValue);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetCurrentConfigurationName();
        void SetCurrentConfigurationName([In, MarshalAs(UnmanagedType.BStr)] WString argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        WS_Interfaces.IWSM_Project GetProject();
        void SetProject([In, MarshalAs(UnmanagedType.Interface)] WS_Interfaces.IWSM_Project argValue);
        [return: MarshalAs(UnmanagedType.BStr)]
        string ProjectPath();
        [return: MarshalAs(UnmanagedType.I1)]
        bool UseJobVariant();
        /// <summary>
        /// Lookups by display name and by class name both return an interface pointer, which
        /// callers should test for null before use.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        WS_Interfaces.IWSM_OutputMedium GetOutputMediumByName([In, MarshalAs(UnmanagedType.BStr)] WString argName);
        [return: MarshalAs(UnmanagedType.Interface)]
        WS_Interfaces.IWSM_OutputMedium GetOutputMediumByClassName([In, MarshalAs(UnmanagedType.BStr)] WString argClassName);
        /// <summary>
        /// The generated document names come back as one IStrings interface, not as a count plus an
        /// indexed getter like the outputer and medium lists.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_CommonInterfaces.IStrings GeneratedDocuments();
        [return: MarshalAs(UnmanagedType.BStr)]
        string ActualOutputFolder();
        void SetJobName([In, MarshalAs(UnmanagedType.BStr)] WString argValue);
        /// <summary>
        /// AddConfiguration, MoveBefore and RemoveConfiguration each take the outputer as an
        /// interface pointer, and MoveBefore needs a second one to mark the slot it moves ahead of.
        /// </summary>
        void AddConfiguration([In, MarshalAs(UnmanagedType.Interface)] WS_Interfaces.IWSM_Outputer argOutputConfiguration);
        void MoveBefore([In, MarshalAs(UnmanagedType.Interface)] WS_Interfaces.IWSM_Outputer argOutputConfiguration, [In, MarshalAs(UnmanagedType.Interface)] WS_Interfaces.IWSM_Outputer argBeforeOutputConfiguration);
        void RemoveConfiguration([In, MarshalAs(UnmanagedType.Interface)] WS_Interfaces.IWSM_Outputer argOutputConfiguration);
        /// <summary>
        /// Returns a one-byte success flag; argReportStatus is also marshaled as a single byte, and
        /// the target path goes in as a BSTR.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool Generate_OutputFiles([In, MarshalAs(UnmanagedType.Interface)] RT_Workspace.IOutputer argSpecificView, [In, MarshalAs(UnmanagedType.BStr)] WString argTargetFullPath, [MarshalAs(UnmanagedType.I1)] bool argReportStatus);
        void MakeBaseOutputFolders([In, MarshalAs(UnmanagedType.BStr)] WString argOutputjobFileName, [In, MarshalAs(UnmanagedType.Interface)] WS_Interfaces.IWSM_Outputer argOutputConfiguration);
        void SetVariantScopeToConfigurationLevel();
        void ResetVariantScope();
        [return: MarshalAs(UnmanagedType.I1)]
        bool ContainsFileToSkipChecking([In, MarshalAs(UnmanagedType.BStr)] WString argFileName);
        [return: MarshalAs(UnmanagedType.Interface)]
        WS_Interfaces.IWSM_PrinterOptions PrinterOptions();
        /// <summary>
        /// BeginPrinting and EndPrinting are declared as a bracket, but the interface itself does
        /// not enforce that callers pair them.
        /// </summary>
        void BeginPrinting();
        void EndPrinting();
        /// <summary>
        /// Export and import take the same index and talk to options writer and reader interfaces,
        /// so settings saved at one index can be reloaded at that index.
        /// </summary>
        void Export_ToFile(Int32 argIndex, [In, MarshalAs(UnmanagedType.Interface)] RT_ClientServerInterface.IOptionsWriter argIniFile);
        void Import_FromFile(Int32 argIndex, [In, MarshalAs(UnmanagedType.Interface)] RT_ClientServerInterface.IOptionsReader argIniFile);
        /// <summary>
        /// OutputMediumCount pairs with OutputMediums(index) for walking the medium list, whose
        /// order the add, move-before and remove calls below change.
        /// </summary>
        Int32 OutputMediumCount();
        [return: MarshalAs(UnmanagedType.Interface)]
        WS_Interfaces.IWSM_OutputMedium OutputMediums(Int32 argIndex);
        void AddOutputMedium([In, MarshalAs(UnmanagedType.Interface)] WS_Interfaces.IWSM_OutputMedium argOutputMedium);
        void MoveOutputMediumBefore([In, MarshalAs(UnmanagedType.Interface)] WS_Interfaces.IWSM_OutputMedium argOutputMedium, [In, MarshalAs(UnmanagedType.Interface)] WS_Interfaces.IWSM_OutputMedium argBeforeOutputMedium);
        void RemoveOutputMedium([In, MarshalAs(UnmanagedType.Interface)] WS_Interfaces.IWSM_OutputMedium argOutputMedium);
        void RenameOutputMedium([In, MarshalAs(UnmanagedType.Interface)] WS_Interfaces.IWSM_OutputMedium argOutputMedium, [In, MarshalAs(UnmanagedType.BStr)] WString argNewName);
        /// <summary>
        /// Create, Release, FilesToPublishCount and FilesToPublish(index) form one group for the
        /// publish-file list; the interface states no required call order among them.
        /// </summary>
        void CreateFilesToPublish();
        void ReleaseFilesToPublish();
        Int32 FilesToPublishCount();
        /// <summary>
        /// Each entry comes back as a fresh managed string copied from the returned BSTR.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string FilesToPublish(Int32 argIndex);
    }
}
#pragma warning restore 1591
