/*
 * Declares a COM-visible settings object with the same get/set pairs, redeclared base members and
 * Clone as the file-system publish settings, in the same order. Five string pairs follow them, for
 * account name, access key, secret key, key prefix and bucket. It derives from IUnknown, so
 * callers bind by vtable slot. The shared part must keep its order, and the added pairs must stay
 * after Clone.
 */
namespace WS_Interfaces;

using System.Runtime.InteropServices;
using RT_Workspace;
using WS_BasicDeclarations;

/// <summary>
/// A distinct Guid lets native code query for this variant separately from the file-system variant,
/// even though their leading slots match.
/// </summary>
[ComVisible(true)]
[Guid("712B1DB3-CCFC-4735-8147-FD6873ED1A4B")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IWSM_PublishWebSettingsForS3 : IWSM_PublishWebSettings
{
    /// <summary>
    /// Each string is passed as a BSTR, and any BSTR a getter returns belongs to the caller, which
    /// frees it.
    /// </summary>
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetState_OutputBasePath();

    void SetState_OutputBasePath([In, MarshalAs(UnmanagedType.BStr)] string argValue);

    /// <summary>
    /// Booleans are marshaled as I1, one byte each, so a native side declared with BOOL or
    /// VARIANT_BOOL would read the wrong width.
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
    /// The base members follow with new, since COM interop does not carry inherited members into
    /// this interface's vtable; removing one shifts every slot after it, including the credential
    /// pairs.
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
    /// All five arguments are marshaled In only, so changes the callee makes to them are not
    /// returned.
    /// </summary>
    [return: MarshalAs(UnmanagedType.BStr)]
    new string GetOutputPath([In, MarshalAs(UnmanagedType.BStr)] string argConfigurationName, [In, MarshalAs(UnmanagedType.BStr)] string argFileNamePrefix, [In, MarshalAs(UnmanagedType.BStr)] string argTimeStamp, [In, MarshalAs(UnmanagedType.Interface)] IWSM_Outputer argOutputConfiguration, [In, MarshalAs(UnmanagedType.Interface)] IWSM_OutputJob argOutputGroup);

    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetPromptOverwrite();

    new void SetPromptOverwrite([In, MarshalAs(UnmanagedType.I1)] bool argValue);

    new int GetZoomLevel();

    new void SetZoomLevel([In] int argValue);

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
    /// Clone returns the base interface, so reaching the account and bucket members on the copy
    /// needs a cast or QueryInterface.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    IWSM_PublishWebSettings Clone();

    /// <summary>
    /// The members from here on exist only in this variant, and the access and secret keys travel
    /// as ordinary BSTR strings like every other value here.
    /// </summary>
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetAccountName();

    void SetAccountName([In, MarshalAs(UnmanagedType.BStr)] string argValue);

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetAccessKey();

    void SetAccessKey([In, MarshalAs(UnmanagedType.BStr)] string argValue);

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetSecretKey();

    void SetSecretKey([In, MarshalAs(UnmanagedType.BStr)] string argValue);

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetKeyPrefix();

    void SetKeyPrefix([In, MarshalAs(UnmanagedType.BStr)] string argValue);

    /// <summary>
    /// The bucket pair is the last slot pair, so new members belong after it to keep earlier slots
    /// fixed.
    /// </summary>
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetBucket();

    void SetBucket([In, MarshalAs(UnmanagedType.BStr)] string argValue);
}
