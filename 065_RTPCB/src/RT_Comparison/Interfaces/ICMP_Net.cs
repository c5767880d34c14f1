using System;
using System.Runtime.InteropServices;

namespace RT_Comparison.Interfaces {

	/// <summary>
	/// COM interface for a general net.
	/// </summary>
	[Guid("AA453C12-7AD4-4061-8E87-386846308AD2")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[ComVisible(true)]
	public interface ICMP_Net : ICMP_PCBObject, ICMP_Object
	{
#pragma warning disable CS0108, CS1066

		/// <summary>
		/// Gets the unique handle of the object
		/// </summary>
		[return: MarshalAs(UnmanagedType.BStr)] string GetHandle();

		/// <summary>
		/// Sets the unique handle of the object
		/// </summary>
		void SetHandle([In, MarshalAs(UnmanagedType.BStr)] string argValue);

		/// <summary>
		/// Gets the object kind as string
		/// </summary>
		[return: MarshalAs(UnmanagedType.BStr)] string GetObjectKind();

		/// <summary>
		/// Gets the parent object of the object
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)] ICMP_Object GetParentObject();

		/// <summary>
		/// Inherited members are declared again because an IUnknown-based interop interface gets
		/// vtable slots only for methods declared in its own body. This order must match the native
		/// vtable, so moving or removing a line shifts every later slot.
		/// </summary>
		IntPtr GetTag();

		void SetTag(IntPtr argValue);

		void SetParentObject([In, MarshalAs(UnmanagedType.Interface)] ICMP_Object argValue);

		[return: MarshalAs(UnmanagedType.Interface)] ICMP_Object GetTopParent();

		/// <summary>
		/// Clone any object
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)] ICMP_Object Clone();

		void CopyFrom([In, MarshalAs(UnmanagedType.Interface)] ICMP_Object argSourceObject);

		/// <summary>
		/// This returns a 64-bit ulong, while the difference interfaces return a 32-bit uint; the
		/// width must match the native signature.
		/// </summary>
		ulong GetId();

		[return: MarshalAs(UnmanagedType.BStr)] string GetName();

		void SetName([In, MarshalAs(UnmanagedType.BStr)] string argValue);

	}

} //End of namespace RT_Comparison.Interfaces
