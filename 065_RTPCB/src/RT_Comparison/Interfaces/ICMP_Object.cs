using System;
using System.Runtime.InteropServices;

namespace RT_Comparison.Interfaces {

	/// <summary>
	/// COM interface for a general object.
	/// </summary>
	[Guid("52CFD877-DCEB-4C84-8CC6-CD228B98DB6E")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[ComVisible(true)]
	public interface ICMP_Object 
	{
		/// <summary>
		/// Gets the unique handle of the object.
		/// </summary>
		[return: MarshalAs(UnmanagedType.BStr)] string GetHandle();

		/// <summary>
		/// Sets the unique handle of the object.
		/// </summary>
		void SetHandle([In, MarshalAs(UnmanagedType.BStr)] string argValue);

		/// <summary>
		/// Gets the object kind as a string.
		/// </summary>
		[return: MarshalAs(UnmanagedType.BStr)] string GetObjectKind();

		/// <summary>
		/// Gets the parent object.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)] ICMP_Object GetParentObject();

		/// <summary>
		/// Gets the tag associated with the object.
		/// </summary>
		IntPtr GetTag();

		/// <summary>
		/// Sets the tag for the object.
		/// </summary>
		void SetTag(IntPtr argValue);

		/// <summary>
		/// Sets the parent object.
		/// </summary>
		void SetParentObject([In, MarshalAs(UnmanagedType.Interface)] ICMP_Object argValue);

		/// <summary>
		/// Gets the top-most parent object.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)] ICMP_Object GetTopParent();

		/// <summary>
		/// Clones the object.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)] ICMP_Object Clone();

		/// <summary>
		/// Copies data from another object.
		/// </summary>
		void CopyFrom([In, MarshalAs(UnmanagedType.Interface)] ICMP_Object argSourceObject);
	}

} //End of namespace RT_Comparison.Interfaces
