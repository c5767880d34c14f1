/*
 * Declares the COM interface shared by PCB objects: a string handle, an object kind, parent and
 * top-parent links, cloning and copying, a pointer-sized tag and a 64-bit ID.
 */
using System;
using System.Runtime.InteropServices;

namespace RT_Comparison.Interfaces;

[Guid("41b44f58-0934-4a7f-952c-32904d0707b8")]
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface ICMP_PCBObject : ICMP_Object
{
	[return: MarshalAs(UnmanagedType.BStr)]
	string GetHandle();

	void SetHandle([In][MarshalAs(UnmanagedType.BStr)] string argValue);

	[return: MarshalAs(UnmanagedType.BStr)]
	string GetObjectKind();

	[return: MarshalAs(UnmanagedType.Interface)]
	ICMP_Object GetParentObject();

	/// <summary>
	/// GetTag, SetTag and GetId are redeclared with new so that they take slots in this interface's
	/// own vtable at these positions, because IUnknown interop does not lay out base interface
	/// methods in a derived vtable.
	/// </summary>
	new IntPtr GetTag();

	new void SetTag(IntPtr argValue);

	void SetParentObject([In][MarshalAs(UnmanagedType.Interface)] ICMP_Object argValue);

	[return: MarshalAs(UnmanagedType.Interface)]
	ICMP_Object GetTopParent();

	[return: MarshalAs(UnmanagedType.Interface)]
	ICMP_Object Clone();

	void CopyFrom([In][MarshalAs(UnmanagedType.Interface)] ICMP_Object argSourceObject);

	new ulong GetId();
}
