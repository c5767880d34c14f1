/*
 * Declares an IUnknown-based COM interface that releases a wrapped object, reports whether it was
 * released, and gets or sets an ownership flag; each bool crosses as one byte.
 */
using System;
using System.Runtime.InteropServices;
using ViewWrapperLib_TLB;
using WS_BasicDeclarations;

namespace WS_Interfaces
{
	/// <summary>
	/// Summary description for IAdapter.
	/// </summary>
	[ComVisible(true),
	Guid("EC90BC9D-9E45-45CE-9152-B1484DE5119F"),
	InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IAdapter
	{
		void ReleaseObject();
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsReleasedObject();
		[return: MarshalAs(UnmanagedType.I1)]
        bool GetObjectOwned();
		void SetObjectOwned([MarshalAs(UnmanagedType.I1)] bool argValue);
	}
}
