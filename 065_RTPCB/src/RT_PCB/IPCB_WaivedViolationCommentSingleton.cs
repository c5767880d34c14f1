/*
 * Declares a COM interface over an ordered collection of waived-violation comment strings, where
 * items are added, counted, read by index or read as the last entry.
 */
using System;
using System.Runtime.InteropServices;

namespace RT_PCB
{
	[ComVisible(true)]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[Guid("a68f6b6e-9987-421f-bb86-581e7d86c791")]
	public interface IPCB_WaivedViolationCommentSingleton
	{
		void Add([In, MarshalAs(UnmanagedType.BStr)] string argItem);

		[return: MarshalAs (UnmanagedType.BStr)]
		string LastOrDefault ();

		int GetCount ();

		[return: MarshalAs(UnmanagedType.BStr)]
		string GetItemByIndex (int argIndex);

		[return: MarshalAs(UnmanagedType.BStr)]
		string GetLast ();
	}
}
