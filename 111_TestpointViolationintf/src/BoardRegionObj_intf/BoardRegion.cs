/*
 * Declares two COM-visible interfaces derived directly from IUnknown. One only returns an
 * IPrimitiveImplementation pointer and the other only accepts one, so reading and setting go
 * through separate interfaces.
 */
using System.Runtime.InteropServices;
using Datalib0_intf;


namespace BoardRegionObj_intf {

	[ComVisible(true)]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[Guid("5909C79D-68F4-411D-ACA3-E21EF6BACA40")]
	public interface IPrimitiveWeakRef {
		[return: MarshalAs(UnmanagedType.Interface)]
		IPrimitiveImplementation GetPrimitive();
	}

	[ComVisible(true)]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[Guid("1C981B0D-24F7-4E8A-8C71-A7CB65D3FFAB")]
	public interface IPrimitiveWeakRefInternal {
		/// <summary>
		/// [In] marshals the argument from caller to callee only.
		/// </summary>
		void SetPrim([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);
	}
}
