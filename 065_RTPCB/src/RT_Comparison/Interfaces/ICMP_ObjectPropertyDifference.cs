using System;
using System.Runtime.InteropServices;

namespace RT_Comparison.Interfaces {

	/// <summary>
	/// COM interface for object property differences.
	/// </summary>
	[Guid("1A2630DB-7E47-4356-B7D7-82DCF60BF5A2")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[ComVisible(true)]
	public interface ICMP_ObjectPropertyDifference : ICMP_PropertyDifference, ICMP_Difference
	{
		/// <summary>
		/// Gets the ID of the difference.
		/// </summary>
		uint GetId();

		/// <summary>
		/// Gets the name of the difference.
		/// </summary>
		[return: MarshalAs(UnmanagedType.BStr)] string GetName();

		/// <summary>
		/// Sets the name of the difference.
		/// </summary>
		void SetName([In, MarshalAs(UnmanagedType.BStr)] string argValue);

		/// <summary>
		/// Gets the display text for the difference.
		/// </summary>
		[return: MarshalAs(UnmanagedType.BStr)] string GetDisplayText();

		/// <summary>
		/// Sets the display text for the difference.
		/// </summary>
		void SetDisplayText([In, MarshalAs(UnmanagedType.BStr)] string argValue);

		/// <summary>
		/// Copies from another difference.
		/// </summary>
		void CopyFrom([In, MarshalAs(UnmanagedType.Interface)] ICMP_Difference argSourceDifference);

		/// <summary>
		/// Gets the tag associated with this difference.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)] object GetTag();

		/// <summary>
		/// Sets the tag for this difference.
		/// </summary>
		void SetTag([In, MarshalAs(UnmanagedType.Interface)] object argTag);

		/// <summary>
		/// Gets the kind of the difference.
		/// </summary>
		TCMP_PropertyDifferenceKind GetKind();

		/// <summary>
		/// Gets the object difference of this property difference.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)] ICMP_ObjectDifference GetObjectDifference();

		/// <summary>
		/// Sets the object difference of this property difference.
		/// </summary>
		void SetObjectDifference([In, MarshalAs(UnmanagedType.Interface)] ICMP_ObjectDifference argValue);
	}

} //End of namespace RT_Comparison.Interfaces
