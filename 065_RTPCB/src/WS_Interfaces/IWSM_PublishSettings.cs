/*
 * Declares a COM-visible, IUnknown-based interface that lets managed code read and write a publish
 * output medium's settings held by a native object. Most state is exposed as Get/Set pairs over
 * strings, one-byte booleans, an int and two enum types. A few query-only methods report the
 * medium's name, its type, and the project and output medium that own it. GetOutputPath turns five
 * inputs, including an outputer and an output job, into a path string.
 */
using System;
using System.Runtime.InteropServices;

namespace WS_Interfaces;

/// <summary>
/// The Guid is the interface ID passed to QueryInterface, and InterfaceIsIUnknown means calls go
/// straight through the vtable with no IDispatch. So the GUID and the member order must match the
/// native declaration exactly; reordering, inserting or removing a member shifts every later slot.
/// </summary>
[ComVisible(true)]
[Guid("10C89B31-D29E-4FEE-9AE9-393C69F20A9B")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IWSM_PublishSettings : IWSM_OutputMediumSettings
{
	/// <summary>
	/// .NET builds this vtable only from members declared in this body, so GetState_OutputBasePath
	/// is the first slot after QueryInterface, AddRef and Release; inherited
	/// IWSM_OutputMediumSettings members take no slots here. A returned BSTR is allocated by the
	/// callee and freed by the marshaler once it has been copied into a managed string.
	/// </summary>
	[return: MarshalAs(UnmanagedType.BStr)]
	string GetState_OutputBasePath();

	void SetState_OutputBasePath([In] [MarshalAs(UnmanagedType.BStr)] string argValue);

	/// <summary>
	/// UnmanagedType.I1 marshals the bool as one byte, zero for false and any nonzero value for
	/// true, instead of the default four-byte Win32 BOOL; both sides must agree on this width.
	/// </summary>
	[return: MarshalAs(UnmanagedType.I1)]
	bool GetState_ReleaseManaged();

	void SetState_ReleaseManaged([In] [MarshalAs(UnmanagedType.I1)] bool argValue);

	[return: MarshalAs(UnmanagedType.BStr)]
	string GetOutputFileNameSpecialString();

	void SetOutputFileNameSpecialString([In] [MarshalAs(UnmanagedType.BStr)] string argValue);

	[return: MarshalAs(UnmanagedType.BStr)]
	string GetOutputFileName();

	void SetOutputFileName([In] [MarshalAs(UnmanagedType.BStr)] string argValue);

	[return: MarshalAs(UnmanagedType.BStr)]
	string GetOutputFileNameMulti();

	void SetOutputFileNameMulti([In] [MarshalAs(UnmanagedType.BStr)] string argValue);

	[return: MarshalAs(UnmanagedType.I1)]
	bool GetUseOutputNameForMulti();

	void SetUseOutputNameForMulti([In] [MarshalAs(UnmanagedType.I1)] bool argValue);

	[return: MarshalAs(UnmanagedType.I1)]
	bool GetOpenOutput();

	void SetOpenOutput([In] [MarshalAs(UnmanagedType.I1)] bool argValue);

	/// <summary>
	/// Enum values cross as their underlying integer type with no conversion, so a native value
	/// that has no matching member still arrives as that number.
	/// </summary>
	WS_BasicDeclarations.TOutputFolderSelector GetOutputFolder_OutputerSelector();

	void SetOutputFolder_OutputerSelector([In] WS_BasicDeclarations.TOutputFolderSelector argValue);

	[return: MarshalAs(UnmanagedType.BStr)]
	string GetOutputFolder_OutputerPrefix();

	void SetOutputFolder_OutputerPrefix([In] [MarshalAs(UnmanagedType.BStr)] string argValue);

	[return: MarshalAs(UnmanagedType.BStr)]
	string GetOutputFolder_OutputerValue();

	void SetOutputFolder_OutputerValue([In] [MarshalAs(UnmanagedType.BStr)] string argValue);

	WS_BasicDeclarations.TOutputFolderSelector GetOutputFolder_MediaSelector();

	void SetOutputFolder_MediaSelector([In] WS_BasicDeclarations.TOutputFolderSelector argValue);

	[return: MarshalAs(UnmanagedType.BStr)]
	string GetOutputFolder_MediaValue();

	void SetOutputFolder_MediaValue([In] [MarshalAs(UnmanagedType.BStr)] string argValue);

	[return: MarshalAs(UnmanagedType.BStr)]
	string CurrentOutputMediumName();

	[return: MarshalAs(UnmanagedType.BStr)]
	string MediumType();

	[return: MarshalAs(UnmanagedType.I1)]
	bool SeparateFileForEachOutput();

	/// <summary>
	/// An interface return comes back as a runtime callable wrapper over the native object.
	/// </summary>
	[return: MarshalAs(UnmanagedType.Interface)]
	RT_Workspace.IProject Project();

	[return: MarshalAs(UnmanagedType.Interface)]
	RT_Workspace.IOutputMedium OwnerOutputMedium();

	[return: MarshalAs(UnmanagedType.I1)]
	bool CanBeReleaseManaged();

	void InitializeRelativeOutputPath([In] [MarshalAs(UnmanagedType.BStr)] string argOutJobFileName);

	[return: MarshalAs(UnmanagedType.BStr)]
	string GetOutputPath([In] [MarshalAs(UnmanagedType.BStr)] string argConfigurationName, [In] [MarshalAs(UnmanagedType.BStr)] string argFileNamePrefix, [In] [MarshalAs(UnmanagedType.BStr)] string argTimeStamp, [In] [MarshalAs(UnmanagedType.Interface)] WS_Interfaces.IWSM_Outputer argOutputConfiguration, [In] [MarshalAs(UnmanagedType.Interface)] WS_Interfaces.IWSM_OutputJob argOutputGroup);

	[return: MarshalAs(UnmanagedType.I1)]
	bool GetPromptOverwrite();

	void SetPromptOverwrite([In] [MarshalAs(UnmanagedType.I1)] bool argValue);

	int GetZoomLevel();

	void SetZoomLevel([In] int argValue);

	[return: MarshalAs(UnmanagedType.I1)]
	bool GetFitSCHPrintSizeToDoc();

	void SetFitSCHPrintSizeToDoc([In] [MarshalAs(UnmanagedType.I1)] bool argValue);

	[return: MarshalAs(UnmanagedType.I1)]
	bool GetFitPCBPrintSizeToDoc();

	void SetFitPCBPrintSizeToDoc([In] [MarshalAs(UnmanagedType.I1)] bool argValue);

	[return: MarshalAs(UnmanagedType.I1)]
	bool GetGenerateNetsInfo();

	void SetGenerateNetsInfo([In] [MarshalAs(UnmanagedType.I1)] bool argValue);

	[return: MarshalAs(UnmanagedType.I1)]
	bool GetMarkPins();

	void SetMarkPins([In] [MarshalAs(UnmanagedType.I1)] bool argValue);

	[return: MarshalAs(UnmanagedType.I1)]
	bool GetMarkNetLabels();

	void SetMarkNetLabels([In] [MarshalAs(UnmanagedType.I1)] bool argValue);

	[return: MarshalAs(UnmanagedType.I1)]
	bool GetMarkPorts();

	void SetMarkPorts([In] [MarshalAs(UnmanagedType.I1)] bool argValue);

	WS_BasicDeclarations.TPublishMethod GetPublishMethod();

	void SetPublishMethod([In] WS_BasicDeclarations.TPublishMethod argValue);
}
