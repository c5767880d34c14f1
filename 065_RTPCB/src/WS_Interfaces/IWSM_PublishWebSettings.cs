/*
 * Extends the publish settings interface for web publishing and adds one member, Clone, which
 * returns another IWSM_PublishWebSettings. Because .NET builds an IUnknown interface's vtable only
 * from the members it declares itself, every IWSM_PublishSettings member is declared again with
 * new, in the same order and with the same marshaling. That keeps those slots lined up with the
 * base interface and puts Clone after them.
 */
using System;
using System.Runtime.InteropServices;

namespace WS_Interfaces;

/// <summary>
/// This GUID differs from the base interface's, so the native object must answer QueryInterface for
/// it separately; if it does not, casting an IWSM_PublishSettings wrapper to this type throws
/// InvalidCastException.
/// </summary>
[ComVisible(true)]
[Guid("A701D8FC-8BDA-445C-981B-4B24A7DD67F3")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IWSM_PublishWebSettings : IWSM_PublishSettings, IWSM_OutputMediumSettings
{
	/// <summary>
	/// The new modifier only hides the inherited declaration in C#. What matters for COM is that
	/// this is the first slot after IUnknown, matching GetState_OutputBasePath in the base, so any
	/// change to the base list must be mirrored here in the same position.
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

	/// <summary>
	/// CurrentOutputMediumName through CanBeReleaseManaged are read-only queries with no setters,
	/// but each still needs its own slot in the same sequence as in the base.
	/// </summary>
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

	/// <summary>
	/// Parameter order and MarshalAs attributes mirror the base declaration; any difference would
	/// make this slot's signature disagree with the native method the call reaches.
	/// </summary>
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
	/// Clone is the only member this interface adds and sits in the slot after SetPublishMethod, so
	/// it must stay last among the members declared here.
	/// </summary>
	[return: MarshalAs(UnmanagedType.Interface)]
	WS_Interfaces.IWSM_PublishWebSettings Clone();
}
