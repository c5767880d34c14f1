/*
 * Declares the COM interface of a layer stack. Interop does not place inherited members into a
 * derived interface's vtable, so the first 22 members repeat IPCB_LayerStackBase in the same
 * order. The stack's own members follow from slot 22: dielectric display flags, board and layer
 * object lookup, stack type, service and usage flags, color and the top and bottom signal layers.
 */
using System.Runtime.InteropServices;

namespace RT_PCB
{
	[Guid("5D253893-E569-414B-9FCD-853E8B25006C")]
	[ComVisible(true)]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_LayerStack : IPCB_LayerStackBase
	{
		/// <summary>
		/// nint is pointer-sized: 4 bytes in a 32-bit process and 8 in a 64-bit one.
		/// </summary>
		nint I_ObjectAddress();

		/// <summary>
		/// Strings without MarshalAs use the COM interface default, BSTR.
		/// </summary>
		string GetState_Name();

		void SetState_Name(string argName);

		void SetState_IsFlex([MarshalAs(UnmanagedType.I1)] bool argValue);

		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_IsFlex();

		string Id();

		int StateID();

		int Count();

		/// <summary>
		/// Each Count, Iterator and LayerNumberInStack overload owns its own slot in listed order;
		/// swapping two overloads still compiles but sends calls to the wrong native method.
		/// </summary>
		int Count(TLayerClassID argT);

		int Count(TLayerClassID argT, [MarshalAs(UnmanagedType.Interface)] IPCB_LayerObject argStart, [MarshalAs(UnmanagedType.Interface)] IPCB_LayerObject argStop);

		[return: MarshalAs(UnmanagedType.Interface)]
		IPCB_LayerObjectIterator Iterator();

		[return: MarshalAs(UnmanagedType.Interface)]
		IPCB_LayerObjectIterator Iterator(TLayerClassID argT);

		[return: MarshalAs(UnmanagedType.Interface)]
		IPCB_LayerObjectIterator Iterator(TLayerClassID argT, [MarshalAs(UnmanagedType.Interface)] IPCB_LayerObject argStart, [MarshalAs(UnmanagedType.Interface)] IPCB_LayerObject argStop);

		[return: MarshalAs(UnmanagedType.Interface)]
		IPCB_LayerObject First(TLayerClassID argT);

		[return: MarshalAs(UnmanagedType.Interface)]
		IPCB_LayerObject Last(TLayerClassID argT);

		[return: MarshalAs(UnmanagedType.Interface)]
		IPCB_LayerObject Next(TLayerClassID argT, [MarshalAs(UnmanagedType.Interface)] IPCB_LayerObject argRefLayer);

		[return: MarshalAs(UnmanagedType.Interface)]
		IPCB_LayerObject Previous(TLayerClassID argT, [MarshalAs(UnmanagedType.Interface)] IPCB_LayerObject argRefLayer);

		int Get_ZTop([MarshalAs(UnmanagedType.Interface)] IPCB_LayerObject argLayer);

		int Get_ZBottom([MarshalAs(UnmanagedType.Interface)] IPCB_LayerObject argLayer);

		int LayerNumberInStack([In] Basic.TV7_Layer argLayer);

		int LayerNumberInStack([In] [MarshalAs(UnmanagedType.Interface)] IPCB_LayerObject argLayerObject);

		string GetDisplayName(TLayerNameDisplayMode argDisplayMode);

		/// <summary>
		/// First member beyond the repeated base block, at zero-based slot 22.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_ShowTopDielectric();

		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_ShowBotDielectric();

		void SetState_ShowTopDielectric([MarshalAs(UnmanagedType.I1)] bool argValue);

		void SetState_ShowBotDielectric([MarshalAs(UnmanagedType.I1)] bool argValue);

		[return: MarshalAs(UnmanagedType.Interface)]
		IPCB_Board Board();

		/// <summary>
		/// The TV6_Layer and Basic.TV7_Layer overloads each need a separate slot.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		IPCB_LayerObject LayerObject(TV6_Layer argLayer);

		[return: MarshalAs(UnmanagedType.Interface)]
		IPCB_LayerObject LayerObject(Basic.TV7_Layer argLayer);

		[return: MarshalAs(UnmanagedType.Interface)]
		IPCB_SolderMaskLayer DielectricTop();

		[return: MarshalAs(UnmanagedType.Interface)]
		IPCB_SolderMaskLayer DielectricBottom();

		TLayerStackType GetState_LayerStackType();

		void SetState_LayerStackType(TLayerStackType argValue);

		void SetState_IsService([MarshalAs(UnmanagedType.I1)] bool argValue);

		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_IsService();

		/// <summary>
		/// The color crosses as a raw 32-bit unsigned value with no conversion.
		/// </summary>
		void SetState_Color(uint argColor);

		uint GetState_Color();

		Basic.TV7_Layer GetState_TopSignalLayer();

		Basic.TV7_Layer GetState_BottomSignalLayer();

		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_UsedByPrims();

		void SetState_UsedByPrims([In] [MarshalAs(UnmanagedType.I1)] bool argValue);
	}
}
