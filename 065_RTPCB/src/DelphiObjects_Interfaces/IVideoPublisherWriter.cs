/*
 * Declares the COM contract a video writer implements: BeginFile and EndFile bracket the output
 * file, BeginDocument starts it, and AppendPage adds one metafile page with its flags. Each bool
 * result is a one-byte value.
 */
using System;
using System.Runtime.InteropServices;
using RT_Workspace;

namespace DelphiObjects_Interfaces
{
	[Guid("C4DBECE0-444E-4C57-B850-367AE3564125"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), ComVisible(true)]
	public interface IVideoPublisherWriter
	{
		[return: MarshalAs(UnmanagedType.I1)]
		bool BeginFile([In, MarshalAs(UnmanagedType.BStr)] string argOutputFileName);
		void EndFile();
		[return: MarshalAs(UnmanagedType.I1)]
		bool BeginDocument();
		[return: MarshalAs(UnmanagedType.I1)]
		bool AppendPage([In, MarshalAs(UnmanagedType.Interface)] IMetafile argMetaFile, TPublisherPageFlags argFlags);
	} // IVideoPublisherWriter
} // DelphiObjects_Interfaces
