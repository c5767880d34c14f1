/*
 * Declares the COM view of a native layer set: membership tests, single-layer and bulk include and
 * exclude, set algebra, iteration and per-partition queries. The interface is IUnknown-based, so
 * the runtime reaches each member through the native vtable slot given by its declaration
 * position, and the member order here, overloads included, is the binary contract. The DoNotUse_
 * members keep their slots filled, and each numeric suffix equals that member's zero-based
 * position.
 */
using System;
using System.Runtime.InteropServices;

namespace RT_PCB
{
	[Guid("FDEB86B7-224D-4616-800C-D661E169A09E")]
	[ComVisible(true)]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_LayerSet
	{
		/// <summary>
		/// I1 reads the result as a single byte; COM interop's default bool marshaling is the wider
		/// VARIANT_BOOL, which would misread it.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool Contains(Basic.TV7_Layer argL);

		/// <summary>
		/// Each Include and Exclude returns an IPCB_LayerSet, so calls can be chained, as in
		/// set.Include(a).Exclude(b).
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		IPCB_LayerSet Include(Basic.TV7_Layer argL);

		[return: MarshalAs(UnmanagedType.Interface)]
		IPCB_LayerSet Include([MarshalAs(UnmanagedType.Interface)] IPCB_LayerIterator argL);

		[return: MarshalAs(UnmanagedType.Interface)]
		IPCB_LayerSet Include(TLayerPartitionSet argLayerSet);

		[return: MarshalAs(UnmanagedType.Interface)]
		IPCB_LayerSet Include([MarshalAs(UnmanagedType.Interface)] IPCB_LayerSet argL);

		[return: MarshalAs(UnmanagedType.Interface)]
		IPCB_LayerSet Include([In] ref TV6_LayerSet argLayerSet);

		[return: MarshalAs(UnmanagedType.Interface)]
		IPCB_LayerSet Include(TV6_Layer argL);

		/// <summary>
		/// Contains is slot 0 and the six Include overloads take slots 1 to 6, so this sits at 7
		/// and Exclude at 8; removing it would send every later call one slot too early.
		/// </summary>
		void DoNotUse_IncludeA_7();

		[return: MarshalAs(UnmanagedType.Interface)]
		IPCB_LayerSet Exclude(Basic.TV7_Layer argL);

		void DoNotUse_ExcludeA_9();

		[return: MarshalAs(UnmanagedType.Interface)]
		IPCB_LayerSet Exclude(TLayerPartitionSet argLayerSet);

		[return: MarshalAs(UnmanagedType.Interface)]
		IPCB_LayerSet ExcludeAllLayers();

		[return: MarshalAs(UnmanagedType.I1)]
		bool IsFinite();

		[return: MarshalAs(UnmanagedType.Interface)]
		IPCB_LayerIterator LayerIterator();

		Basic.TV7_Layer GetFirstLayer();

		[return: MarshalAs(UnmanagedType.Interface)]
		IPCB_LayerSet ExcludeSignalLayers();

		[return: MarshalAs(UnmanagedType.Interface)]
		IPCB_LayerSet ExcludeMechanicalLayers();

		[return: MarshalAs(UnmanagedType.Interface)]
		IPCB_LayerSet ExcludeInternalPlaneLayers();

		[return: MarshalAs(UnmanagedType.Interface)]
		IPCB_LayerSet IncludeSignalLayers();

		[return: MarshalAs(UnmanagedType.Interface)]
		IPCB_LayerSet IncludeMiscLayers();

		[return: MarshalAs(UnmanagedType.Interface)]
		IPCB_LayerSet IncludeMechanicalLayers();

		[return: MarshalAs(UnmanagedType.Interface)]
		IPCB_LayerSet IncludeInternalPlaneLayers();

		[return: MarshalAs(UnmanagedType.Interface)]
		IPCB_LayerSet IncludeStandardLayers();

		[return: MarshalAs(UnmanagedType.Interface)]
		IPCB_LayerSet IncludeAllLayers();

		[return: MarshalAs(UnmanagedType.I1)]
		bool ContainsInternalPlaneLayers();

		[return: MarshalAs(UnmanagedType.Interface)]
		IPCB_LayerSet Complement();

		[return: MarshalAs(UnmanagedType.Interface)]
		IPCB_LayerSet Intersection([In] [MarshalAs(UnmanagedType.Interface)] IPCB_LayerSet argLayerSet);

		[return: MarshalAs(UnmanagedType.Interface)]
		IPCB_LayerSet Union([In] [MarshalAs(UnmanagedType.Interface)] IPCB_LayerSet argLayerSet);

		[return: MarshalAs(UnmanagedType.I1)]
		bool IsAllLayers();

		[return: MarshalAs(UnmanagedType.I1)]
		bool IsEmpty();

		[return: MarshalAs(UnmanagedType.Interface)]
		IPCB_LayerSet Replicate();

		/// <summary>
		/// Holds slot 31 so that the two EqualTo overloads stay at 32 and 33.
		/// </summary>
		void DoNotUse_ToString_31();

		[return: MarshalAs(UnmanagedType.I1)]
		bool EqualTo([In] [MarshalAs(UnmanagedType.Interface)] IPCB_LayerSet argLayerSet);

		[return: MarshalAs(UnmanagedType.I1)]
		bool EqualTo(TLayerPartitionSet argLayerSet);

		void DoNotUse_SerializeToString_34();

		[return: MarshalAs(UnmanagedType.Interface)]
		IPCB_LayerSet IncludeDielectricLayers();

		[return: MarshalAs(UnmanagedType.Interface)]
		IPCB_LayerSetPartition GetPartition(TLayerSetPartitionType argType);
	}
}
