using System;
using System.Runtime.InteropServices;

namespace RT_Comparison.Interfaces {

	/// <summary>
	/// COM interface object help functions to group changes by board object properties.
	/// </summary>
	[Guid("8B7DEC00-7FC2-41CF-A1E9-36A1F4DAF66D")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[ComVisible(true)]
	public interface ICMP_PCBChangesGrouper 
	{
		/// <summary>
		/// Group collection differences by layer.
		/// </summary>
		/// <param name="argInputChanges">The collection difference to group.</param>
		/// <returns>A list of grouped collection differences.</returns>
		[return: MarshalAs(UnmanagedType.Interface)]
		ICMP_CollectionPropertyDifferenceList GroupByLayer([In, MarshalAs(UnmanagedType.Interface)] ICMP_CollectionPropertyDifference argInputChanges);

		/// <summary>
		/// Group collection differences by net.
		/// </summary>
		/// <param name="argInputChanges">The collection difference to group.</param>
		/// <returns>A list of grouped collection differences.</returns>
		[return: MarshalAs(UnmanagedType.Interface)]
		ICMP_CollectionPropertyDifferenceList GroupByNet([In, MarshalAs(UnmanagedType.Interface)] ICMP_CollectionPropertyDifference argInputChanges);
	}

} //End of namespace RT_Comparison.Interfaces
