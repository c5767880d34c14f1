/*
 * Declares a COM interface for one partition of a layer set, as returned by
 * IPCB_LayerSet.GetPartition: all-layer, included and excluded tests, and iterators over either
 * group.
 */
using System.Runtime.InteropServices;

namespace RT_PCB
{
	[Guid("2845F96E-510E-4BF3-A6F2-E8C1F5E972FA")]
	[ComVisible(true)]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IPCB_LayerSetPartition
	{
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsAll();

		[return: MarshalAs(UnmanagedType.I1)]
		bool HasIncluded();

		[return: MarshalAs(UnmanagedType.I1)]
		bool HasExcluded();

		[return: MarshalAs(UnmanagedType.I1)]
		bool HasIncludedLayer(Basic.TV7_Layer argLayer);

		[return: MarshalAs(UnmanagedType.I1)]
		bool HasExcludedLayer(Basic.TV7_Layer argLayer);

		[return: MarshalAs(UnmanagedType.Interface)]
		ILayerValueIterator GetIncluded();

		[return: MarshalAs(UnmanagedType.Interface)]
		ILayerValueIterator GetExcluded();
	}
}
