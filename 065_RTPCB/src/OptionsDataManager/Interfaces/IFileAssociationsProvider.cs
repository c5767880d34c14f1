/*
 * COM interface that addresses file associations by an int index: FileAssociationsCount gives how
 * many there are, and the same index selects an item for lookup, for the registration check, and
 * for writing or resetting. The GetScript members return script text as BSTRs, one for the start,
 * one for the end and one per association.
 */
using System.Runtime.InteropServices;

namespace OptionsDataManager.Interfaces;

[System.Runtime.InteropServices.ComVisible(true)]
[System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
[System.Runtime.InteropServices.Guid("B2F2FF36-E54A-43A1-B8EF-F6038BEF9999")]
public interface IFileAssociationsProvider
{
	int FileAssociationsCount();
	[return: MarshalAs(UnmanagedType.Interface)]
	IFileAssociation FileAssociations(int argIndex);
	[return: MarshalAs(UnmanagedType.I1)]
	bool IsFileAssociationRegistered([In][MarshalAs(UnmanagedType.BStr)] string argInstallDir, [In] int argIndex);
	/// <summary>
	/// argIndex lacks the [In] that IsFileAssociationRegistered has, but a by-value int is passed
	/// in only either way.
	/// </summary>
	void WriteFileAssociation([In][MarshalAs(UnmanagedType.BStr)] string argInstallDir, int argIndex);
	void ResetFileAssociation(int argIndex);
	[return: MarshalAs(UnmanagedType.BStr)]
	string GetScript_Start();
	[return: MarshalAs(UnmanagedType.BStr)]
	string GetScript_End();
	/// <summary>
	/// Takes an association object rather than an index, with argRegister marshalled as a one-byte
	/// boolean.
	/// </summary>
	[return: MarshalAs(UnmanagedType.BStr)]
	string GetScript_SetFileAssociation([In][MarshalAs(UnmanagedType.Interface)] IFileAssociation argFileAssociation, [MarshalAs(UnmanagedType.I1)] bool argRegister);
}
