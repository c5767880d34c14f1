/*
 * Extends the video writer contract with two extra calls, GetFileExtensions and PrepareBeginFile.
 */
using System;
using System.Runtime.InteropServices;
using RT_Workspace;

namespace DelphiObjects_Interfaces
{
	[Guid("5EE59F5E-B7FA-4B82-AC4D-45600AEDC5D0"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), ComVisible(true)]
	public interface IFFmpegPublisherWriter : IVideoPublisherWriter
	{
		/// <summary>
		/// COM interop does not carry inherited members into an IUnknown interface's vtable, so the
		/// four base methods are declared again first, in base order, to keep the new methods in
		/// the slots after them.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool BeginFile([In, MarshalAs(UnmanagedType.BStr)] string argOutputFileName);
		void EndFile();
		[return: MarshalAs(UnmanagedType.I1)]
		bool BeginDocument();
		[return: MarshalAs(UnmanagedType.I1)]
		bool AppendPage([In, MarshalAs(UnmanagedType.Interface)] IMetafile argMetaFile, TPublisherPageFlags argFlags);
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetFileExtensions();
		[return: MarshalAs(UnmanagedType.I1)]
		bool PrepareBeginFile();
	} // IFFmpegPublisherWriter
}
