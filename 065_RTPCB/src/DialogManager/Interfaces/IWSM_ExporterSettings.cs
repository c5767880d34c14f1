/*
 * Declares the COM-visible settings for an export run as paired Get and Set methods: project mode,
 * schematic display flags, net and BOM options, a print kind per document type, variant and
 * expansion choices, page options and file names. The PDF wizard form's ImportSettings and
 * ExportSettings both take an object of this interface, so values pass into and out of that form
 * through it. A few members have no setter: the current project and document names, and the three
 * methods that return outputer and string-list objects. Because the interface is IUnknown-based,
 * the order of its methods fixes the native vtable layout.
 */
using System;
using System.Runtime.InteropServices;
using RT_CommonInterfaces;
using Rt_Schematic;
using RT_Workspace;
using RT_Outputs;
using TPrintKind = RT_Outputs.TPrintKind;

namespace DialogManager.Interfaces
{
  /// <summary>
  /// COM callers find the interface by this GUID, so it must stay fixed. Declaration order below
  /// sets the vtable slots, so members can only be appended at the end, never reordered or
  /// inserted.
  /// </summary>
  [Guid("338DFA09-5706-4F16-B408-BDDBE9E7BD83")]
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  [ComVisible(true)]
  public interface IWSM_ExporterSettings
  {
    /// <summary>
    /// I1 marshals the bool as a single byte instead of the default COM boolean. Every bool getter
    /// and setter in this interface does the same, so the native side always reads or writes one
    /// byte.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetProjectMode();
    void SetProjectMode([In, MarshalAs(UnmanagedType.I1)] bool argValue);
    int GetZoomPrecision();
    void SetZoomPrecision([In] int argValue);
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetAutoOpenFile();
    void SetAutoOpenFile([In, MarshalAs(UnmanagedType.I1)] bool argValue);
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetAutoOpenOutJob();
    void SetAutoOpenOutJob([In, MarshalAs(UnmanagedType.I1)] bool argValue);
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetSch_ShowNoErc();
    void SetSch_ShowNoErc([In, MarshalAs(UnmanagedType.I1)] bool argValue);
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetSch_ShowParameters();
    void SetSch_ShowParameters([In, MarshalAs(UnmanagedType.I1)] bool argValue);
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetSch_ShowProbes();
    void SetSch_ShowProbes([In, MarshalAs(UnmanagedType.I1)] bool argValue);
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetSch_ShowBlankets();
    void SetSch_ShowBlankets([In, MarshalAs(UnmanagedType.I1)] bool argValue);
    TNoERCSymbolSet GetSch_NoERCSymbolsToShow();
    void SetSch_NoERCSymbolsToShow([In] TNoERCSymbolSet argValue);
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetSch_ShowNote();
    void SetSch_ShowNote([In, MarshalAs(UnmanagedType.I1)] bool argValue);
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetSch_ShowNoteCollapsed();
    void SetSch_ShowNoteCollapsed([In, MarshalAs(UnmanagedType.I1)] bool argValue);
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetShowComponentParameters();
    void SetShowComponentParameters([In, MarshalAs(UnmanagedType.I1)] bool argValue);
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetAddNetsInformation();
    void SetAddNetsInformation([In, MarshalAs(UnmanagedType.I1)] bool argValue);
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetAddNetPins();
    void SetAddNetPins([In, MarshalAs(UnmanagedType.I1)] bool argValue);
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetAddNetNetLabels();
    void SetAddNetNetLabels([In, MarshalAs(UnmanagedType.I1)] bool argValue);
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetAddNetPorts();
    void SetAddNetPorts([In, MarshalAs(UnmanagedType.I1)] bool argValue);
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetGlobalBookmarks();
    void SetGlobalBookmarks([In, MarshalAs(UnmanagedType.I1)] bool argValue);
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetSaveSettingsToOutJob();
    void SetSaveSettingsToOutJob([In, MarshalAs(UnmanagedType.I1)] bool argValue);
    /// <summary>
    /// Strings cross as BSTRs, which the interop marshaler allocates and frees; a null string
    /// crosses as a null BSTR.
    /// </summary>
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetOutJobFileName();
    void SetOutJobFileName([In, MarshalAs(UnmanagedType.BStr)] string argValue);
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetExportBOM();
    void SetExportBOM([In, MarshalAs(UnmanagedType.I1)] bool argValue);
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetTemplateFilename();
    void SetTemplateFilename([In, MarshalAs(UnmanagedType.BStr)] string argValue);
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetTemplateStoreRelative();
    void SetTemplateStoreRelative([In, MarshalAs(UnmanagedType.I1)] bool argValue);
    /// <summary>
    /// TPrintKind here is the RT_Outputs type, picked by the alias at the top. Each of the four
    /// document kinds has its own getter and setter pair.
    /// </summary>
    TPrintKind GetSchPrintKind();
    void SetSchPrintKind([In] TPrintKind argValue);
    TPrintKind GetWirPrintKind();
    void SetWirPrintKind([In] TPrintKind argValue);
    TPrintKind GetLdrPrintKind();
    void SetLdrPrintKind([In] TPrintKind argValue);
    TPrintKind GetEsdPrintKind();
    void SetEsdPrintKind([In] TPrintKind argValue);
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetVariantName();
    void SetVariantName([In, MarshalAs(UnmanagedType.BStr)] string argValue);
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetExpandLogicalToPhysicalSheets();
    void SetExpandLogicalToPhysicalSheets([In, MarshalAs(UnmanagedType.I1)] bool argValue);
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetExpandComponentDesignators();
    void SetExpandComponentDesignators([In, MarshalAs(UnmanagedType.I1)] bool argValue);
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetExpandNetlabels();
    void SetExpandNetlabels([In, MarshalAs(UnmanagedType.I1)] bool argValue);
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetExpandPorts();
    void SetExpandPorts([In, MarshalAs(UnmanagedType.I1)] bool argValue);
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetExpandSheetNumber();
    void SetExpandSheetNumber([In, MarshalAs(UnmanagedType.I1)] bool argValue);
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetExpandDocumentNumber();
    void SetExpandDocumentNumber([In, MarshalAs(UnmanagedType.I1)] bool argValue);
    TPageOptionsRecord GetOptions();
    void SetOptions([In] TPageOptionsRecord argValue);
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetOutputFileName();
    void SetOutputFileName([In, MarshalAs(UnmanagedType.BStr)] string argValue);
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetUsingExpandLogicalToPhysicalSheets();
    void SetUsingExpandLogicalToPhysicalSheets([In, MarshalAs(UnmanagedType.I1)] bool argValue);
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetHasExpandLogicalToPhysicalSheets();
    void SetHasExpandLogicalToPhysicalSheets([In, MarshalAs(UnmanagedType.I1)] bool argValue);
    /// <summary>
    /// The current project and document file names are read-only here, since no setter exists for
    /// either in this interface.
    /// </summary>
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetCurrentProjectFileName();
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetCurrentDocumentFileName();
    /// <summary>
    /// These three return interface objects with no matching setter, so within this interface their
    /// contents can only change through the returned objects.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    IOutputer OutputConfiguration();
    [return: MarshalAs(UnmanagedType.Interface)]
    IStrings ComponentParametersExclusions();
    [return: MarshalAs(UnmanagedType.Interface)]
    IStrings SelectedFiles();
    /// <summary>
    /// Returns nothing and both arguments are marked In, so any file list it produces has to come
    /// back by changing the passed IStrings object rather than through a new reference.
    /// </summary>
    void GetProjectFiles([In, MarshalAs(UnmanagedType.Interface)] IStrings argFiles, [In, MarshalAs(UnmanagedType.Interface)] IProject argProject);
  }
}
