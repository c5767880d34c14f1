/*
 * Declares the COM interface of a comparer that holds base, mine and theirs PCB boards, checks
 * whether they can be compared, runs the comparison and reports the changes, the conflicts and
 * their resolution. Options are string name and value pairs that can be read, set, tested and
 * listed. Members inherited from ICMP_ComparerBase are redeclared with new so that they sit in
 * this interface's vtable in the order shown.
 */
using System.Runtime.InteropServices;

namespace RT_Comparison.Interfaces;

[Guid("58ed747d-f1c7-4c1c-bf0f-4d22862e5b1b")]
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface ICMP_PCBThreeWayComparer : ICMP_ComparerBase
{
	[return: MarshalAs(UnmanagedType.BStr)]
	string GetOption([In][MarshalAs(UnmanagedType.BStr)] string argOptionName);

	/// <summary>
	/// SetOption returns a one-byte bool (I1) rather than the four-byte Win32 BOOL that is the
	/// default for bool, so the native side must return a single byte.
	/// </summary>
	[return: MarshalAs(UnmanagedType.I1)]
	new bool SetOption([In][MarshalAs(UnmanagedType.BStr)] string argOptionName, [In][MarshalAs(UnmanagedType.BStr)] string argValue);

	[return: MarshalAs(UnmanagedType.I1)]
	bool IsOptionSupported([In][MarshalAs(UnmanagedType.BStr)] string argOptionName);

	[return: MarshalAs(UnmanagedType.Interface)]
	ICMP_StringList GetSupportedOptionNames();

	[return: MarshalAs(UnmanagedType.Interface)]
	ICMP_StringList GetSupportedOptionValues();

	/// <summary>
	/// The three boards come back as plain object, marshalled as IUnknown pointers, with no board
	/// interface type attached.
	/// </summary>
	[return: MarshalAs(UnmanagedType.Interface)]
	object GetBasePCBBoard();

	[return: MarshalAs(UnmanagedType.Interface)]
	object GetMinePCBBoard();

	[return: MarshalAs(UnmanagedType.Interface)]
	object GetTheirsPCBBoard();

	[return: MarshalAs(UnmanagedType.I1)]
	new bool CanCompare();

	new void RunCompare();

	[return: MarshalAs(UnmanagedType.Interface)]
	new ICMP_DocumentChanges GetComparisonResults();

	[return: MarshalAs(UnmanagedType.I1)]
	new bool HasConflicts();

	[return: MarshalAs(UnmanagedType.I1)]
	new bool IsConflictingChange([In][MarshalAs(UnmanagedType.Interface)] ICMP_ObjectDifference argChangeToCheck);

	[return: MarshalAs(UnmanagedType.Interface)]
	new ICMP_ConflictingChangeList GetConflicts();

	new void ResolveConflicts();
}
