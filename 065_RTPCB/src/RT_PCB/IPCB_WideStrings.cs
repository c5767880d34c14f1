/*
 * Declares a COM interface for a string list with indexed Get and Put, Add returning an int,
 * Clear, and settings for sorting and duplicate handling.
 */
using System;
using System.Runtime.InteropServices;

namespace RT_PCB
{
	[ComVisible(true)]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[Guid("2E95D4DE-8543-4A6E-A072-5B2636DA58E0")]
	public interface IPCB_WideStrings
	{
		int Add ([In, MarshalAs (UnmanagedType.BStr)] string argValue);

		/// <summary>
		/// BeginUpdate and EndUpdate are declared as a bracketing pair around batched changes.
		/// </summary>
		void BeginUpdate ();

		void Clear ();

		void EndUpdate ();

		[return: MarshalAs(UnmanagedType.BStr)]
		string Get (int argIndex);

		int GetCount ();

		/// <summary>
		/// TDuplicates comes from rt_basic and crosses as that enum type, both when read and when
		/// set.
		/// </summary>
		rt_basic.TDuplicates GetDuplicates ();

		[return: MarshalAs (UnmanagedType.I1)]
		bool GetSorted ();

		void Put (int argIndex, [In, MarshalAs(UnmanagedType.BStr)] string argValue);

		void SetDuplicates (rt_basic.TDuplicates argValue);

		void SetSorted ([MarshalAs (UnmanagedType.I1)] bool argValue);

		[return: MarshalAs (UnmanagedType.BStr)]
		string Text ();
	}
}
