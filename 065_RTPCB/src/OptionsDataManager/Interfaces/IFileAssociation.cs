/*
 * COM interface that describes one file association as BSTR strings, plus a Supported flag
 * returned as a one-byte boolean.
 */
using System.Runtime.InteropServices;

namespace OptionsDataManager.Interfaces;

[System.Runtime.InteropServices.ComVisible(true)]
[System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
[System.Runtime.InteropServices.Guid("473D5FD1-2D6B-42B1-9E7B-377DF5335B4C")]
public interface IFileAssociation
{
	/// <summary>
	/// Each string result is a BSTR, which the callee allocates and the interop layer frees on the
	/// caller's side.
	/// </summary>
	[return: MarshalAs(UnmanagedType.BStr)]
	string Key();
	[return: MarshalAs(UnmanagedType.BStr)]
	string Value();
	[return: MarshalAs(UnmanagedType.BStr)]
	string Display();
	[return: MarshalAs(UnmanagedType.BStr)]
	string Group();
	[return: MarshalAs(UnmanagedType.BStr)]
	string Icon();
	[return: MarshalAs(UnmanagedType.BStr)]
	string OpenCommand();
	[return: MarshalAs(UnmanagedType.I1)]
	bool Supported();
}
