/*
 * Declares two COM interfaces with no implementation. Managed code uses them to call an unmanaged
 * output-configuration object and its page options. IWSM_Outputer re-declares its inherited
 * RT_Workspace.IOutputer and RT_Workspace.IDMObject members with new. .NET COM interop builds an
 * IUnknown-based interface's vtable only from that interface's own declarations, in source order.
 * So the order of the declarations below is the calling contract: inserting, removing or
 * reordering a member shifts every later slot and sends calls to the wrong native method.
 * IWSM_PageOptions is reached through the outputer's PageOptions member.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace WS_Interfaces;

/// <summary>
/// InterfaceIsIUnknown means no IDispatch, so each call goes straight to a vtable slot after the
/// three IUnknown methods. The Guid is the interface ID used by QueryInterface and has to match the
/// one the native object answers to.
/// </summary>
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("F6261B6F-F470-44D1-A13A-202A6A5F7BAA")]
public interface IWSM_Outputer : RT_Workspace.IOutputer, RT_Workspace.IDMObject
{
    /// <summary>
    /// The IntPtr is a bare address with no ownership or lifetime managed by the marshaler, so it
    /// is only meaningful while the native object is alive.
    /// </summary>
    new IntPtr DM_ObjectAdress();

    new RT_Workspace.IParameter DM_Parameters(int argIndex);
    new int    DM_ParameterCount();

    /// <summary>
    /// Booleans throughout are marshaled as one byte (I1) instead of the default four-byte Win32
    /// BOOL. Without the attribute the managed side would also read undefined upper bytes, and a
    /// native false could arrive as true.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    new bool DM_IsInferredObject();

    new int    DM_LocationX();
    new int    DM_LocationY();
    new int    DM_GeneralField();
    new string DM_LocationString();

    new string DM_LongDescriptorString();
    new string DM_ShortDescriptorString();
    new string DM_ObjectKindString();
    new string DM_ObjectKindStringForCrossProbe();

    new string                DM_PrimaryCrossProbeString();
    new string                DM_SecondaryCrossProbeString();
    new string                DM_FullCrossProbeString();
    new int                   DM_ImageIndex();
    new RT_Workspace.IDocument DM_OwnerDocument();
    new string                DM_OwnerDocumentName();
    new string                DM_OwnerDocumentFullPath();
    new int                   DM_CurrentSheetInstanceNumber();
    [return: MarshalAs(UnmanagedType.I1)]
    new bool                  DM_ValidForNavigation();
    new int                   DM_NetIndex_Flat();
    new int                   DM_NetIndex_Sheet();
    new int                   DM_NetIndex_SubNet();
    new int                   DM_SheetIndex_Logical();
    new int                   DM_SheetIndex_Physical();
    new IntPtr                DM_PCBObjectHandle();
    new IntPtr                DM_SCHObjectHandle();
    new string                DM_PcbHandle();
    new string                DM_SchHandle();

    new RT_Workspace.IVHDLEntity DM_VHDLEntity();
    /// <summary>
    /// The VCS project crosses as an untyped COM interface pointer, so managed callers get a plain
    /// object wrapper and must cast it to a concrete interface themselves.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    new object                   DM_GetVCSProject();
    new void DM_SetVCSProject([In][MarshalAs(UnmanagedType.Interface)] object argValue);

    [return: MarshalAs(UnmanagedType.I1)]
    new bool   DM_IsFormulaString(string argFormula);
    new string DM_CalculateParameterValue(RT_Workspace.IParameter argParameter);
    new RT_Workspace.TWorkspaceObjectId DM_ObjectKind();
    new void                            DM_ParameterChangesClear();
    new string                          DM_GetStringParameterValue([In]                     string argParameterName);
    new RT_Workspace.IParameter DM_GetParameterByName([In] string argParameterName);
    new void DM_AddParameterBase(string   argName, string argValue);

    new void    DM_DoCrossProbeBase();
    [return: MarshalAs(UnmanagedType.I1)]
    new bool    DM_IsDDMObject();
    [return: MarshalAs(UnmanagedType.I1)]
    new bool    DM_IsDDMHarnessObject();
    new rt_basic.TRect   DM_BoundingRectangle();
    new rt_basic.TRect   DM_BoundingRectangle_Full();
    new rt_basic.TRect   DM_BoundingRectangle_Designator();
    [return: MarshalAs(UnmanagedType.I1)]
    new bool    DM_IsObjectDestroyed();
    [return: MarshalAs(UnmanagedType.I1)]
    new bool    DM_IsPartOfReuseBlock();
    new string  DM_ViewName();
    new string  DM_GeneratorName();

    [return: MarshalAs(UnmanagedType.I1)]
    new bool DM_EditProperties();
    [return: MarshalAs(UnmanagedType.I1)]
    new bool DM_Generate_OutputFilesTo(string         argOutputDirectory, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameterOverrides);
    [return: MarshalAs(UnmanagedType.I1)]
    new bool DM_Generate_OutputFiles([MarshalAs(UnmanagedType.LPWStr)] StringBuilder    argGeneratedFilename);
    new void DM_SetPrintScale(double     argPrintScale);
    new void DM_SetPrintMode([MarshalAs(UnmanagedType.I1)] bool        argFitPrintToPage);
    new void DM_SetDocumentPath(string   argDocPath);
    new void DM_ClearParameters();
    new void DM_AddParameter(string      argName, string argValue);
    new void DM_DeleteParameter(int      argIndex);
    [return: MarshalAs(UnmanagedType.I1)]
    new bool DM_Generate_Report(ref string argGeneratedFilename, ref string argTemplateFilename);
    [return: MarshalAs(UnmanagedType.I1)]
    new bool DM_Generate_OutputFiles(ref string argGeneratedFilenames);
    new RT_Workspace.IPredefinedOutput DM_PredefinedOutput();
    [return: MarshalAs(UnmanagedType.I1)]
    new bool DM_SupportsVariants();
    new string DM_GetState_VariantName();
    new void   DM_SetState_VariantName([In] string argValue);
    new string DM_GetDescription();
    new string DM_GetDocumentPath();
    new string DM_GetDocumentKind();
    new void   DM_SetViewName([In]        string argValue);
    new string DM_SharedConfiguration();
    new void DM_SetConfigurationLevelVariant(string argVariant);
    new void DM_ClearConfigurationLevelVariant();
    new RT_Workspace.TOutputCategory DM_GetOutputCategory();
    new string DM_GetViewName();
    new string DM_GetRawDocumentPath();
    new string GetDocumentPath();

    /// <summary>
    /// [In] marks the string as travelling only toward the callee; nothing is copied back.
    /// </summary>
    new void SetDocumentPath([In]   string argValue);
    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetEnabledForOutputMedium([In]                      string argOutputMediumName);
    new RT_Outputs.IOutputGenerator GetCurrentOutputGenerator();
    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetIsDefault();
    new void                 SetIsDefault([In][MarshalAs(UnmanagedType.I1)]                  bool argValue);
    new string GetGenExplicitTargetFileName();
    new void                 SetGenExplicitTargetFileName([In]  string argValue);
    void SetSharedConfiguration([In] IWSM_Outputer argValue);
    new string GetConfigurationLevelVariant();
    new void   SetConfigurationLevelVariant([In]  string argValue);

    new IWSM_OutputJob GetOutputGroup();
    new void           SetOutputGroup([In] IWSM_OutputJob argValue);
    new IWSM_EnhancedPrinterInfo TargetPrinter();
    [return: MarshalAs(UnmanagedType.I1)]
    new bool                     SupportsCapability(WS_BasicDeclarations.TOutputCapability argCapability);
    [return: MarshalAs(UnmanagedType.I1)]
    new bool EnabledForBatch();
    
    /// <summary>
    /// Returns the page-options interface declared at the end of this file.
    /// </summary>
    IWSM_PageOptions PageOptions();
    [return: MarshalAs(UnmanagedType.I1)]
    new bool ProjectConfiguration();
    [return: MarshalAs(UnmanagedType.I1)]
    new bool CanPasteInMode([In]    string    argPasteMode);
    new IWSM_Document GetFirstValidDocument();
    new string GetDefaultDocumentString();

    [return: MarshalAs(UnmanagedType.I1)]
    new bool IsSupportedDocumentFileKind([In] string argDocumentKind);
    [return: MarshalAs(UnmanagedType.I1)]
    new bool IsEqualTo([In]                                    IWSM_Outputer argnotherOutputConfiguration);
    [return: MarshalAs(UnmanagedType.I1)]
    new bool SupportsProjectAsDataSource();

    new void Import_FromExternalView([In] RT_Outputs.IOutputGenerator argOutputGenerator);
    [return: MarshalAs(UnmanagedType.I1)]
    new bool RunExternalPropertiesForm([MarshalAs(UnmanagedType.I1)] bool                        argReadOnly);
    /// <summary>
    /// BeginOutputGeneration hands back a one-byte flag through out, and FinishOutputGeneration
    /// takes a flag of the same name and marshaling. The two are shaped as a bracketing pair, with
    /// that value carried from one to the other.
    /// </summary>
    new void BeginOutputGeneration([MarshalAs(UnmanagedType.I1)] out bool                        argLocallyLoaded, [MarshalAs(UnmanagedType.I1)] bool argSkipDocumentLoad);
    new void FinishOutputGeneration([MarshalAs(UnmanagedType.I1)] bool                           argLocallyLoaded, [MarshalAs(UnmanagedType.I1)] bool argReleaseGenerator);
    [return: MarshalAs(UnmanagedType.I1)]
    new bool Generate_MetaPages([In]                              RT_Workspace.IPublisher argPublisher, [In]    WS_BasicDeclarations.TOutputFlags argFlags, [MarshalAs(UnmanagedType.I1)] bool argIsExportToPDF);
    [return: MarshalAs(UnmanagedType.I1)]
    new bool SendToPrinter_MetaPages();
    /// <summary>
    /// Page numbers and ranges are plain ints passed by value. The interface declares no bounds for
    /// them.
    /// </summary>
    new void SendToPrinter_MetaPage(int       argPageNumber);
    new void SendToPrinter_MetaPagesRange(int argFirstPage, int argLastPage);
    new void SendToClipboard_MetaPage(int     argPageNumber);
    [return: MarshalAs(UnmanagedType.I1)]
    new bool Preview_MetaPages();
    new void ReportStatistics();
    [return: MarshalAs(UnmanagedType.I1)]
    new bool DoEditProperties([MarshalAs(UnmanagedType.I1)] bool            argReadOnly);
    new int  PageCount();

    new IWSM_GeneratedPage GetPages(int argIndex);
    new void               SetPageDefaultsIfNecessary();
    new void SetOwnerOutputjobFileFullPath([In] string argFullPath);
    new void CopyTo([In]                       IWSM_Outputer argTarget);
    new int GetPrintOrderForOutputMedium([In]    string argOutputMediumName);
    new void SetPrintOrderForOutputMedium([In]   string argOutputMediumName, int argValue);
    new void EnableForOutputMedium([In]          string argOutputMediumName);
    new void DisableForOutputMedium([In]         string argOutputMediumName);
    [return: MarshalAs(UnmanagedType.I1)]
    new bool CanEnableForOutputMedium([In]       IWSM_OutputMedium argOutputMedium);
    [return: MarshalAs(UnmanagedType.I1)]
    new bool IsMissingFiles();
    new int  OutputValues_PageSetCount();
    new int  OutputValues_DocumentCount();
    new RT_Outputs.TDocumentOutputValues OutputValues_DocumentData(int argIndex);
    /// <summary>
    /// The document and data-source kind are passed by ref, so after the call they can hold values
    /// set by the native side. Callers should read them back rather than reuse what they passed in.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    new bool PreProcess([In] string                   argOutJobFileName, ref IWSM_Document argDocument, ref WS_BasicDeclarations.TDataSourceKind argDataSourceKind, [MarshalAs(UnmanagedType.I1)] bool argProcessingBatch, [MarshalAs(UnmanagedType.I1)] bool argReportStatus,
                    [MarshalAs(UnmanagedType.I1)] bool argSkipDocumentLoad);
    /// <summary>
    /// PostProcess repeats PreProcess's batch and status flags, each marshaled as a single byte
    /// like the other booleans here.
    /// </summary>
    new void PostProcess([MarshalAs(UnmanagedType.I1)] bool argProcessingBatch, [MarshalAs(UnmanagedType.I1)] bool argReportStatus);
}

/// <summary>
/// Page options are read and written as a whole TPageOptionsRecord struct, copied by value in each
/// direction. Changing a field on a returned record has no effect on the native object until the
/// record is passed back through SetOptions.
/// </summary>
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("61F015D4-E17F-45C0-8544-B11C20FC0323")]
public interface IWSM_PageOptions
{
    /// <summary>
    /// GetAddress returns a raw pointer carrying no managed ownership, like DM_ObjectAdress on the
    /// outputer.
    /// </summary>
    IntPtr                  GetAddress();
    RT_Outputs.TPageOptionsRecord GetOptions();
    void                    SetOptions([In] RT_Outputs.TPageOptionsRecord argValue);
    /// <summary>
    /// Import_FromParameters and Export_ToParameters move the options to and from one string. The
    /// export writes through ref, so the string passed in may be replaced.
    /// </summary>
    void                    Import_FromParameters([In] string argParameters);
    void                    Export_ToParameters(ref    string argParameters);
    /// <summary>
    /// SaveState, RestoreState and EquivalentToSavedState take and return no snapshot data, apart
    /// from the final boolean. Any saved state therefore stays inside the native object rather than
    /// with the caller.
    /// </summary>
    void                    SaveState();
    void                    RestoreState();
    [return: MarshalAs(UnmanagedType.I1)]
    bool                    EquivalentToSavedState();
}
