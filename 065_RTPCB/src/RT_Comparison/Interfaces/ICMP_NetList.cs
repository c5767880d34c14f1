using System;
using System.Runtime.InteropServices;

namespace RT_Comparison.Interfaces {

	/// <summary>
	/// COM interface for a list of nets.
	/// </summary>
	[Guid("F7A7C414-62F8-4DFF-915F-BC9AED6173BE")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[ComVisible(true)]
	public interface ICMP_NetList
	{
		/// <summary>
		/// Gets a net by index.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		ICMP_Net Get(int argIndex);

		/// <summary>
		/// Gets the count of nets.
		/// </summary>
		int GetCount();

		/// <summary>
		/// Adds a net to the list.
		/// </summary>
		void Add([In, MarshalAs(UnmanagedType.Interface)] ICMP_Net argNet);

		/// <summary>
		/// Deletes a net by index.
		/// </summary>
		void Delete(int argIndex);

		/// <summary>
		/// Clears all nets from the list.
		/// </summary>
		void ClearAll();
	}

} //End of namespace RT_Comparison.Interfaces
