using System;
using System.Runtime.InteropServices;

namespace RT_Comparison.Interfaces {

	/// <summary>
	/// COM interface for a typed list of ICMP_Object.
	/// </summary>
	[Guid("60E641C5-FB27-43A7-A19B-68CF5DD948B1")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[ComVisible(true)]
	public interface ICMP_ObjectList 
	{
		/// <summary>
		/// Gets an object by index.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		ICMP_Object Get(int argIndex);
		
		/// <summary>
		/// Gets the count of objects.
		/// </summary>
		int GetCount();

		/// <summary>
		/// Adds an object to the list.
		/// </summary>
		void Add([In, MarshalAs(UnmanagedType.Interface)] ICMP_Object argObj);
		
		/// <summary>
		/// Deletes an object by index.
		/// </summary>
		void Delete(int argIndex);
		
		/// <summary>
		/// Clears all objects from the list.
		/// </summary>
		void ClearAll();
	}

} //End of namespace RT_Comparison.Interfaces
