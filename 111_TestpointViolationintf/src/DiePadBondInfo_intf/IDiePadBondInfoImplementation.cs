/*
 * Declares a COM interface, extending IBaseImplementation, for an object that stores bond data per
 * die pad. The data is keyed by the die pad's Guid and holds a 3D body Guid, a layer and a Z
 * offset. The object is paired with a native wrapper and a managed wrapper, and DoDispose tears
 * them down. Entries are written with SetDiePadInfo or the individual setters, read with
 * FindDiePadInfo or the getters, and enumerated through a callback.
 */
using System;
using System.Runtime.InteropServices;
using Melnotro.Edp.Interfaces;
using Melnotro.Pcb.DataModel.Net.Common;
using PCBDataModel.Interfaces;
using BaseImplementation_intf;
using RT_PCB;

namespace DiePadBondInfo_intf
{
	[Guid("1a232d75-84be-51cf-837a-a16664e5f2fd")]
	[ComVisible(true)]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IDiePadBondInfoImplementation : IBaseImplementation
	{
		/// <summary>
		/// Returns the existing native wrapper pointer or creates one on first call.
		/// SetNativeWrapper replaces it with the given pointer.
		/// </summary>
		IntPtr GetOrCreateNativeWrapper();

		void SetNativeWrapper(IntPtr argValue);

		[return: MarshalAs(UnmanagedType.Interface)]
		object GetOrCreateManagedWrapper();

		void SetManagedWrapper
		(
			[In, MarshalAs(UnmanagedType.Interface)] object argValue
		);

		/// <summary>
		/// argDestroyNativeWrapper, a one-byte bool, chooses whether disposal also destroys the
		/// native wrapper.
		/// </summary>
		void DoDispose([MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper);

		void InitAfterCreation([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);

		Guid GetDiePad3DBody([In] Guid argDiePadGuid);

		void SetDiePad3DBody([In] Guid argDiePadGuid, [In] Guid arg3DBodyGuid);

		int GetDiePadZCoord([In] Guid argDiePadGuid);

		void SetDiePadZCoord([In] Guid argDiePadGuid, int argZOffset);

		/// <summary>
		/// Returns true when an entry exists for argDiePadGuid. The three out parameters carry that
		/// entry's body Guid, layer and Z offset.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		Boolean FindDiePadInfo([In] Guid argDiePadGuid, out Guid arg3DBodyGuid, out TV7_LayerWrapper argLayer, out Int32 argZOffset);

		void SetDiePadInfo([In] Guid argDiePadGuid, [In] Guid arg3DBodyGuid, TV7_LayerWrapper argLayer, int argZOffset);

		/// <summary>
		/// The callback is passed as an untyped COM interface, so the implementation decides which
		/// interface it expects.
		/// </summary>
		void EnumDiePadsInfo([In, MarshalAs(UnmanagedType.Interface)] object argEnumDiePadCallback);

		void ClearDiePadsInfo();

		Int32 Count();

		/// <summary>
		/// Copies this object's die pad entries into argDiePadBondInfo, which must be non-null.
		/// </summary>
		void CopyTo([In, MarshalAs(UnmanagedType.Interface)] IDiePadBondInfoImplementation argDiePadBondInfo);

		/// <summary>
		/// Computes the layer and Z offset for the pad and Guid, and also returns the component
		/// body primitive through an out parameter.
		/// </summary>
		void CalculateDiePadLayerAndZOffset([In, MarshalAs(UnmanagedType.Interface)] Padobj_intf.IPadImplementation argPad, [In] Guid argGuid, out TV7_LayerWrapper argLayer, out Int32 argZOffset, [MarshalAs(UnmanagedType.Interface)] out Datalib0_intf.IPrimitiveImplementation argCompBody);

		void InvalidatePrimRect([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrim);

		void SetWirebondsInvalidFlag();

		void Validate();
	}
}
