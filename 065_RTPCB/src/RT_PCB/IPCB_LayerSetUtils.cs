/*
 * Declares a COM helper interface for layer sets: factories from a layer, a legacy struct or an
 * iterator, ready-made sets for common layer groups, two-operand algebra and comparisons, and
 * string serialization. Unlike the instance methods on IPCB_LayerSet, the algebra here takes both
 * sets as arguments. Declaration order fixes each member's vtable slot.
 */
using System.Runtime.InteropServices;

namespace RT_PCB
{
	[Guid("BBD6146A-A3DE-4117-8898-878461EF3010")]
	[ComVisible(true)]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IPCB_LayerSetUtils
	{
		[return: MarshalAs(UnmanagedType.Interface)]
		IPCB_LayerSet Factory(Basic.TV7_Layer argL);

		/// <summary>
		/// Factory(TV7_Layer) is slot 0, so these two hold slots 1 and 2 and keep the Factory
		/// overload taking TV6_LayerSet at slot 3.
		/// </summary>
		void DoNotUse_Factory_1();

		void DoNotUse_FactoryA_2();

		[return: MarshalAs(UnmanagedType.Interface)]
		IPCB_LayerSet Factory([In] ref TV6_LayerSet argLayerSet);

		[return: MarshalAs(UnmanagedType.Interface)]
		IPCB_LayerSet Factory([In] [MarshalAs(UnmanagedType.Interface)] IPCB_LayerIterator argL);

		[return: MarshalAs(UnmanagedType.Interface)]
		IPCB_LayerSet Complement([In] [MarshalAs(UnmanagedType.Interface)] IPCB_LayerSet argSetA);

		[return: MarshalAs(UnmanagedType.Interface)]
		IPCB_LayerSet Union([In] [MarshalAs(UnmanagedType.Interface)] IPCB_LayerSet argSetA, [In] [MarshalAs(UnmanagedType.Interface)] IPCB_LayerSet argSetB);

		[return: MarshalAs(UnmanagedType.Interface)]
		IPCB_LayerSet Intersection([In] [MarshalAs(UnmanagedType.Interface)] IPCB_LayerSet argSetA, [In] [MarshalAs(UnmanagedType.Interface)] IPCB_LayerSet argSetB);

		[return: MarshalAs(UnmanagedType.I1)]
		bool AreDisjoint([In] [MarshalAs(UnmanagedType.Interface)] IPCB_LayerSet argSetA, [In] [MarshalAs(UnmanagedType.Interface)] IPCB_LayerSet argSetB);

		[return: MarshalAs(UnmanagedType.I1)]
		bool Equal([In] [MarshalAs(UnmanagedType.Interface)] IPCB_LayerSet argSetA, [In] [MarshalAs(UnmanagedType.Interface)] IPCB_LayerSet argSetB);

		[return: MarshalAs(UnmanagedType.Interface)]
		IPCB_LayerSet EmptySet();

		[return: MarshalAs(UnmanagedType.Interface)]
		IPCB_LayerSet NonEditableLayers();

		[return: MarshalAs(UnmanagedType.Interface)]
		IPCB_LayerSet CreateLayerSet();

		[return: MarshalAs(UnmanagedType.Interface)]
		IPCB_LayerSet InternalPlaneLayers();

		[return: MarshalAs(UnmanagedType.Interface)]
		IPCB_LayerSet AllLayers();

		[return: MarshalAs(UnmanagedType.Interface)]
		IPCB_LayerSet SignalLayers();

		[return: MarshalAs(UnmanagedType.Interface)]
		IPCB_LayerSet StandardLayers();

		[return: MarshalAs(UnmanagedType.Interface)]
		IPCB_LayerSet MechanicalLayers();

		/// <summary>
		/// BStr marshaling passes the text as a length-prefixed COM string allocated with the COM
		/// task allocator.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		IPCB_LayerSet SerializeFromString([In] [MarshalAs(UnmanagedType.BStr)] string argStr);

		[return: MarshalAs(UnmanagedType.BStr)]
		string SerializeToString([In] [MarshalAs(UnmanagedType.Interface)] IPCB_LayerSet argLayerSet);
	}
}
