/*
 * Declares a read-only COM interface over custom rule sets. It offers a presence flag and a count,
 * lookups of id and name by integer index, and lookups of name and enabled flag by id string.
 */
using System;
using System.Runtime.InteropServices;
using RT_PCB;

namespace PCBInterfaces
{
	[Guid("09A1DB61-5310-432A-9047-C2AE015DC1AE")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[ComVisible(true)]
	public interface IPCB_RuleSetManager
	{
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetHasCustomRuleSets();
		int GetCustomRuleSetCount();
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetCustomRuleSetId(int argIndex);
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetCustomRuleSetName(int argIndex);
		/// <summary>
		/// The id is passed in only, as a BSTR.
		/// </summary>
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetCustomRuleSetNameById([In] [MarshalAs(UnmanagedType.BStr)] string argId);
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetCustomRuleSetEnabledById([In] [MarshalAs(UnmanagedType.BStr)] string argId);
	}
}
