/*
 * Declares an IUnknown-based COM interface with a fixed GUID. Through it, a native caller hands in
 * its implementation factory and gets back the managed wrapper factory, and both are marshalled as
 * COM interface pointers.
 */
using System.Runtime.InteropServices;

namespace Melnotro.Pcb.DataModel.Wrappers.EntryPoint_intf;

[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("BEDAD091-805B-4CD4-B19B-F6EED34EB304")]
public interface IDataModelWrappersEntryPoint
{
    void SetNativeImplementationFactory(
        [In]
        [MarshalAs(UnmanagedType.Interface)] NativeImplementationFactory_intf.INativeImplementationFactory argNativeImplementationFactory);

    [return: MarshalAs(UnmanagedType.Interface)]
    ManagedWrapperFactory_intf.IManagedWrapperFactory GetManagedWrapperFactory();
}
