/*
 * Declares a COM-visible settings object as get/set method pairs for the output path, file naming,
 * output folder selection, overwrite, zoom and print options, plus Clone and an output directory.
 * It derives from IUnknown rather than IDispatch, so native callers bind by vtable slot and the
 * declaration order is the binary layout. Moving, adding or removing a member shifts every later
 * slot.
 */
namespace WS_Interfaces;

using System.Runtime.InteropServices;
using RT_Workspace;
using WS_BasicDeclarations;

/// <summary>
/// The Guid is the interface ID that native code passes to QueryInterface; changing it stops
/// existing callers from obtaining this interface.
/// </summary>
[ComVisible(true)]
[Guid("47514641-EECB-4415-87E3-D7928EE6636E")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IWSM_PublishWebSettingsForFileSystem : IWSM_PublishWebSettings
{
    /// <summary>
    /// Strings cross as BSTRs, and under the COM rule the caller owns, and must free, the BSTR a
    /// getter returns.
    /// </summary>
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetState_OutputBasePath();

    void SetState_OutputBasePath([In, MarshalAs(UnmanagedType.BStr)] string argValue);

    /// <summary>
    /// I1 sends a bool as one byte, so the native declaration must use a one-byte boolean rather
    /// than a four-byte BOOL.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_ReleaseManaged();

    void SetState_ReleaseManaged([In, MarshalAs(UnmanagedType.I1)] bool argValue);

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetOutputFileNameSpecialString();

    void SetOutputFileNameSpecialString([In, MarshalAs(UnmanagedType.BStr)] string argValue);

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetOutputFileName();

    void SetOutputFileName([In, MarshalAs(UnmanagedType.BStr)] string argValue);

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetOutputFileNameMulti();

    void SetOutputFileNameMulti([In, MarshalAs(UnmanagedType.BStr)] string argValue);

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetUseOutputNameForMulti();

    void SetUseOutputNameForMulti([In, MarshalAs(UnmanagedType.I1)] bool argValue);

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetOpenOutput();

    void SetOpenOutput([In, MarshalAs(UnmanagedType.I1)] bool argValue);

    TOutputFolderSelector GetOutputFolder_OutputerSelector();

    void SetOutputFolder_OutputerSelector([In] TOutputFolderSelector argValue);

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetOutputFolder_OutputerPrefix();

    void SetOutputFolder_OutputerPrefix([In, MarshalAs(UnmanagedType.BStr)] string argValue);

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetOutputFolder_OutputerValue();

    void SetOutputFolder_OutputerValue([In, MarshalAs(UnmanagedType.BStr)] string argValue);

    TOutputFolderSelector GetOutputFolder_MediaSelector();

    void SetOutputFolder_MediaSelector([In] TOutputFolderSelector argValue);

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetOutputFolder_MediaValue();

    void SetOutputFolder_MediaValue([In, MarshalAs(UnmanagedType.BStr)] string argValue);

    /// <summary>
    /// The base interface's members are repeated here with new because COM interop does not place
    /// inherited members in a derived interface's vtable, so each one must sit where the native
    /// definition expects it.
    /// </summary>
    [return: MarshalAs(UnmanagedType.BStr)]
    new string CurrentOutputMediumName();

    [return: MarshalAs(UnmanagedType.BStr)]
    new string MediumType();

    [return: MarshalAs(UnmanagedType.I1)]
    new bool SeparateFileForEachOutput();

    [return: MarshalAs(UnmanagedType.Interface)]
    new IProject Project();

    [return: MarshalAs(UnmanagedType.Interface)]
    new IOutputMedium OwnerOutputMedium();

    [return: MarshalAs(UnmanagedType.I1)]
    new bool CanBeReleaseManaged();

    new void InitializeRelativeOutputPath([In, MarshalAs(UnmanagedType.BStr)] string argOutJobFileName);

    /// <summary>
    /// All five arguments are In-only, so nothing the callee does to them is copied back to the
    /// caller.
    /// </summary>
    [return: MarshalAs(UnmanagedType.BStr)]
    new string GetOutputPath([In, MarshalAs(UnmanagedType.BStr)] string argConfigurationName, [In, MarshalAs(UnmanagedType.BStr)] string argFileNamePrefix, [In, MarshalAs(UnmanagedType.BStr)] string argTimeStamp, [In, MarshalAs(UnmanagedType.Interface)] IWSM_Outputer argOutputConfiguration, [In, MarshalAs(UnmanagedType.Interface)] IWSM_OutputJob argOutputGroup);

    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetPromptOverwrite();

    new void SetPromptOverwrite([In, MarshalAs(UnmanagedType.I1)] bool argValue);

    new int GetZoomLevel();

    new void SetZoomLevel([In] int argValue);

    /// <summary>
    /// This getter lacks new but still takes its slot here, between the zoom pair and its own
    /// setter.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetFitSCHPrintSizeToDoc();

    new void SetFitSCHPrintSizeToDoc([In, MarshalAs(UnmanagedType.I1)] bool argValue);

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetFitPCBPrintSizeToDoc();

    new void SetFitPCBPrintSizeToDoc([In, MarshalAs(UnmanagedType.I1)] bool argValue);

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetGenerateNetsInfo();

    new void SetGenerateNetsInfo([In, MarshalAs(UnmanagedType.I1)] bool argValue);

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetMarkPins();

    new void SetMarkPins([In, MarshalAs(UnmanagedType.I1)] bool argValue);

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetMarkNetLabels();

    new void SetMarkNetLabels([In, MarshalAs(UnmanagedType.I1)] bool argValue);
    
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetMarkPorts();

    new void SetMarkPorts([In, MarshalAs(UnmanagedType.I1)] bool argValue);

    TPublishMethod GetPublishMethod();

    new void SetPublishMethod([In] TPublishMethod argValue);

    /// <summary>
    /// Clone is typed as the base interface, so reaching these members on the copy needs a cast or
    /// a query for this interface.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    IWSM_PublishWebSettings Clone();

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetOutputDirectory();

    void SetOutputDirectory([In, MarshalAs(UnmanagedType.BStr)] string argValue);
}
