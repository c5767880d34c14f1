/*
 * Declares a separate COM interface of extra layer stack operations: electrical layer position,
 * membership and usage tests, stack ID, color, clearing and the two dielectric display flags. It
 * inherits nothing, so its slots start right after IUnknown's and are unrelated to the same-named
 * dielectric members of IPCB_LayerStack.
 */
using System.Runtime.InteropServices;

namespace RT_PCB
{
	[Guid("BAD462EA-28DE-4F18-B7D5-BB7D3310F80E")]
	[ComVisible(true)]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IPCB_LayerStackEx
	{
		int GetElectricalLayerPosInStack([In] Basic.TV7_Layer argLayer);

		[return: MarshalAs(UnmanagedType.Interface)]
		IPCB_LayerObject GetElectricalLayer(int argPositionInStack, TLayerPartition argLayerPartition);

		/// <summary>
		/// The two IsLayerInLayerStack overloads sit at the third and seventh positions, not side
		/// by side, and each binds to its native slot by position, not by name.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsLayerInLayerStack(Basic.TV7_Layer argLayer);

		void SetStackID([In] [MarshalAs(UnmanagedType.BStr)] string argValue);

		[return: MarshalAs(UnmanagedType.I1)]
		bool LayerUsedByPrims([In] [MarshalAs(UnmanagedType.Interface)] IPCB_LayerObject argLayerObject);

		[return: MarshalAs(UnmanagedType.I1)]
		bool LayerEnabled([In] [MarshalAs(UnmanagedType.Interface)] IPCB_LayerObject argLayerObject);

		[return: MarshalAs(UnmanagedType.I1)]
		bool IsLayerInLayerStack([In] [MarshalAs(UnmanagedType.Interface)] IPCB_LayerObject argLayerObject);

		uint GetColor();

		void SetColor([In] uint argValue);

		void Clear();

		void ClearStackLayers();

		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_ShowTopDielectric();

		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_ShowBotDielectric();

		void SetState_ShowTopDielectric([MarshalAs(UnmanagedType.I1)] bool argValue);

		void SetState_ShowBotDielectric([MarshalAs(UnmanagedType.I1)] bool argValue);
	}
}
