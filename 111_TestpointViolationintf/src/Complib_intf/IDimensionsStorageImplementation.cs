/*
 * Declares a COM interface for an object holding dimensions that can be moved onto or back from a
 * board, exported to or imported from a parameter list, and copied between instances.
 */
using System;
using System.Runtime.InteropServices;

using RT_ParameterList;

using BaseImplementation_intf;
using Boardobj_intf;

namespace Complib_intf
{
	/// <summary>
	/// Being IUnknown-based, callers bind through the vtable, so member order fixes the slot
	/// layout, and reordering or inserting members breaks native clients built against it.
	/// </summary>
	[Guid("6ca9d74c-1de6-5fb8-9d41-06e43320f3ef")]
	[ComVisible(true)]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IDimensionsStorageImplementation : IBaseImplementation
    {
        IntPtr GetOrCreateNativeWrapper();
        void SetNativeWrapper(IntPtr argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        object GetOrCreateManagedWrapper();
        void SetManagedWrapper([In, MarshalAs(UnmanagedType.Interface)] object argValue);

        /// <summary>
        /// I1 marshals the flag as a single byte rather than the default four-byte Win32 BOOL.
        /// </summary>
        void DoDispose([MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper);

        void InitAfterCreation();

        [return: MarshalAs(UnmanagedType.Interface)]
        IParameterList GetProperty_Params();

        void TransferDimensionsBackFromBoard([In, MarshalAs(UnmanagedType.Interface)] IBoardImplementation argBoard);
        void TransferDimensionsOntoBoard([In, MarshalAs(UnmanagedType.Interface)] IBoardImplementation argBoard);

        void Export_ToParameters([In, MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
        void Import_FromParameters([In, MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
        void CopyTo([In, MarshalAs(UnmanagedType.Interface)] IDimensionsStorageImplementation argP);
	}
}
