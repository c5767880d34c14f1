/*
 * Declares the base COM interface of a layer stack: name and identity, a flex flag, counting and
 * iterating layer objects by class (optionally between a start and a stop layer), stepping with
 * First, Last, Next and Previous, Z extents, stack position and display name. IPCB_LayerStack
 * repeats these members in this exact order ahead of its own. Any change here must be mirrored
 * there, or calls through one of the two interfaces land on the wrong native method.
 */
using System.Runtime.InteropServices;

namespace RT_PCB
{
	[Guid("2B38C7EF-7A92-4000-BCAC-A386E1ED2411")]
	[ComVisible(true)]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IPCB_LayerStackBase
	{
		nint I_ObjectAddress();

		string GetState_Name();

		void SetState_Name(string argName);

		/// <summary>
		/// The setter passes its bool as one byte, matching the I1 return of GetState_IsFlex.
		/// </summary>
		void SetState_IsFlex([MarshalAs(UnmanagedType.I1)] bool argValue);

		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_IsFlex();

		string Id();

		int StateID();

		int Count();

		int Count(TLayerClassID argT);

		/// <summary>
		/// This overload limits the count to the span between the two layer objects passed as COM
		/// interface pointers; the matching Iterator overload takes the same bounds.
		/// </summary>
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
	}
}
