using System;
using System.Runtime.InteropServices;

namespace RT_Comparison.Interfaces {

	/// <summary>
	/// COM interface for a typed list of ICMP_ObjectDifference.
	/// </summary>
	[Guid("630E1B6F-77E5-42F3-9E26-297645A9001F")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[ComVisible(true)]
	public interface ICMP_ObjectDifferenceList
	{
		/// <summary>
		/// Gets an object difference by index.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		ICMP_ObjectDifference Get(int argIndex);

		/// <summary>
		/// Gets the count of object differences.
		/// </summary>
		int GetCount();

		/// <summary>
		/// Adds an object difference to the list.
		/// </summary>
		void Add([In, MarshalAs(UnmanagedType.Interface)] ICMP_ObjectDifference argDiff);

		/// <summary>
		/// Deletes an object difference by index.
		/// </summary>
		void Delete(int argIndex);

		/// <summary>
		/// Clears all object differences from the list.
		/// </summary>
		void ClearAll();
	}

} //End of namespace RT_Comparison.Interfaces
