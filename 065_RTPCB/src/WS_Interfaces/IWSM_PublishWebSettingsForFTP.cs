/*
 * Extends the web publish settings with FTP connection data: server name, user name, password,
 * output directory and an HTTP URL, each exposed as a BSTR Get/Set pair. As in the web settings
 * interface, every inherited member, Clone included, is declared again with new in the base order.
 * The first slots therefore copy the IWSM_PublishWebSettings layout, and the ten FTP accessors
 * follow after Clone. Reaching this interface from a base wrapper triggers QueryInterface for this
 * GUID.
 */
using System;
using System.Runtime.InteropServices;

namespace WS_Interfaces;

/// <summary>
/// Listing IWSM_PublishSettings and IWSM_OutputMediumSettings beside IWSM_PublishWebSettings adds
/// nothing to the vtable; only the members declared in this body count.
/// </summary>
[ComVisible(true)]
[Guid("120E2EE7-408A-487A-A1EE-11CCD5C34A12")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IWSM_PublishWebSettingsForFTP : IWSM_PublishWebSettings, IWSM_PublishSettings, IWSM_OutputMediumSettings
{
	/// <summary>
	/// Slots from here through Clone must keep the exact order and marshaling of
	/// IWSM_PublishWebSettings. Inserting an FTP accessor among them would send Clone and every
	/// inherited method after it to the wrong native entry.
	/// </summary>
	[return: MarshalAs(UnmanagedType.BStr)]
	new string GetState_OutputBasePath();

	new void SetState_OutputBasePath([In] [MarshalAs(UnmanagedType.BStr)] string argValue);

	[return: MarshalAs(UnmanagedType.I1)]
	new bool GetState_ReleaseManaged();

	new void SetState_ReleaseManaged([In] [MarshalAs(UnmanagedType.I1)] bool argValue);

	[return: MarshalAs(UnmanagedType.BStr)]
	new string GetOutputFileNameSpecialString();

	new void SetOutputFileNameSpecialString([In] [MarshalAs(UnmanagedType.BStr)] string argValue);

	[return: MarshalAs(UnmanagedType.BStr)]
	new string GetOutputFileName();

	new void SetOutputFileName([In] [MarshalAs(UnmanagedType.BStr)] string argValue);

	[return: MarshalAs(UnmanagedType.BStr)]
	new string GetOutputFileNameMulti();

	new void SetOutputFileNameMulti([In] [MarshalAs(UnmanagedType.BStr)] string argValue);

	[return: MarshalAs(UnmanagedType.I1)]
	new bool GetUseOutputNameForMulti();

	new void SetUseOutputNameForMulti([In] [MarshalAs(UnmanagedType.I1)] bool argValue);

	[return: MarshalAs(UnmanagedType.I1)]
	new bool GetOpenOutput();

	new void SetOpenOutput([In] [MarshalAs(UnmanagedType.I1)] bool argValue);

	new WS_BasicDeclarations.TOutputFolderSelector GetOutputFolder_OutputerSelector();

	new void SetOutputFolder_OutputerSelector([In] WS_BasicDeclarations.TOutputFolderSelector argValue);

	[return: MarshalAs(UnmanagedType.BStr)]
	new string GetOutputFolder_OutputerPrefix();

	new void SetOutputFolder_OutputerPrefix([In] [MarshalAs(UnmanagedType.BStr)] string argValue);

	[return: MarshalAs(UnmanagedType.BStr)]
	new string GetOutputFolder_OutputerValue();

	new void SetOutputFolder_OutputerValue([In] [MarshalAs(UnmanagedType.BStr)] string argValue);

	new WS_BasicDeclarations.TOutputFolderSelector GetOutputFolder_MediaSelector();

	new void SetOutputFolder_MediaSelector([In] WS_BasicDeclarations.TOutputFolderSelector argValue);

	[return: MarshalAs(UnmanagedType.BStr)]
	new string GetOutputFolder_MediaValue();

	new void SetOutputFolder_MediaValue([In] [MarshalAs(UnmanagedType.BStr)] string argValue);

	[return: MarshalAs(UnmanagedType.BStr)]
	new string CurrentOutputMediumName();

	[return: MarshalAs(UnmanagedType.BStr)]
	new string MediumType();

	[return: MarshalAs(UnmanagedType.I1)]
	new bool SeparateFileForEachOutput();

	[return: MarshalAs(UnmanagedType.Interface)]
	new RT_Workspace.IProject Project();

	[return: MarshalAs(UnmanagedType.Interface)]
	new RT_Workspace.IOutputMedium OwnerOutputMedium();

	[return: MarshalAs(UnmanagedType.I1)]
	new bool CanBeReleaseManaged();

	new void InitializeRelativeOutputPath([In] [MarshalAs(UnmanagedType.BStr)] string argOutJobFileName);

	[return: MarshalAs(UnmanagedType.BStr)]
	new string GetOutputPath([In] [MarshalAs(UnmanagedType.BStr)] string argConfigurationName, [In] [MarshalAs(UnmanagedType.BStr)] string argFileNamePrefix, [In] [MarshalAs(UnmanagedType.BStr)] string argTimeStamp, [In] [MarshalAs(UnmanagedType.Interface)] WS_Interfaces.IWSM_Outputer argOutputConfiguration, [In] [MarshalAs(UnmanagedType.Interface)] WS_Interfaces.IWSM_OutputJob argOutputGroup);

	[return: MarshalAs(UnmanagedType.I1)]
	new bool GetPromptOverwrite();

	new void SetPromptOverwrite([In] [MarshalAs(UnmanagedType.I1)] bool argValue);

	new int GetZoomLevel();

	new void SetZoomLevel([In] int argValue);

	[return: MarshalAs(UnmanagedType.I1)]
	new bool GetFitSCHPrintSizeToDoc();

	new void SetFitSCHPrintSizeToDoc([In] [MarshalAs(UnmanagedType.I1)] bool argValue);

	[return: MarshalAs(UnmanagedType.I1)]
	new bool GetFitPCBPrintSizeToDoc();

	new void SetFitPCBPrintSizeToDoc([In] [MarshalAs(UnmanagedType.I1)] bool argValue);

	[return: MarshalAs(UnmanagedType.I1)]
	new bool GetGenerateNetsInfo();

	new void SetGenerateNetsInfo([In] [MarshalAs(UnmanagedType.I1)] bool argValue);

	[return: MarshalAs(UnmanagedType.I1)]
	new bool GetMarkPins();

	new void SetMarkPins([In] [MarshalAs(UnmanagedType.I1)] bool argValue);

	[return: MarshalAs(UnmanagedType.I1)]
	new bool GetMarkNetLabels();

	new void SetMarkNetLabels([In] [MarshalAs(UnmanagedType.I1)] bool argValue);

	[return: MarshalAs(UnmanagedType.I1)]
	new bool GetMarkPorts();

	new void SetMarkPorts([In] [MarshalAs(UnmanagedType.I1)] bool argValue);

	new WS_BasicDeclarations.TPublishMethod GetPublishMethod();

	new void SetPublishMethod([In] WS_BasicDeclarations.TPublishMethod argValue);

	/// <summary>
	/// Clone still returns IWSM_PublishWebSettings, so code that needs the FTP accessors on the
	/// copy must cast the result to this interface, which queries the native object for it.
	/// </summary>
	[return: MarshalAs(UnmanagedType.Interface)]
	new WS_Interfaces.IWSM_PublishWebSettings Clone();

	/// <summary>
	/// GetServerName is the first slot after Clone. New members can be added only after SetHTTPUrl
	/// without moving the slots that existing native implementations expect.
	/// </summary>
	[return: MarshalAs(UnmanagedType.BStr)]
	string GetServerName();

	void SetServerName([In] [MarshalAs(UnmanagedType.BStr)] string argValue);

	[return: MarshalAs(UnmanagedType.BStr)]
	string GetUserName();

	void SetUserName([In] [MarshalAs(UnmanagedType.BStr)] string argValue);

	/// <summary>
	/// Like the other strings, the password crosses as a BSTR in both directions. On Set the
	/// marshaler allocates a BSTR for the call and frees it afterward; on Get the managed string
	/// holds a copy of the returned value.
	/// </summary>
	[return: MarshalAs(UnmanagedType.BStr)]
	string GetPassword();

	void SetPassword([In] [MarshalAs(UnmanagedType.BStr)] string argValue);

	[return: MarshalAs(UnmanagedType.BStr)]
	string GetOutputDirectory();

	void SetOutputDirectory([In] [MarshalAs(UnmanagedType.BStr)] string argValue);

	/// <summary>
	/// Each Set takes a single [In] value and returns nothing. So a native rejection of a malformed
	/// server name or URL can surface only as a failing HRESULT, which the interop layer turns into
	/// an exception because PreserveSig is not set.
	/// </summary>
	[return: MarshalAs(UnmanagedType.BStr)]
	string GetHTTPUrl();

	void SetHTTPUrl([In] [MarshalAs(UnmanagedType.BStr)] string argValue);
}
