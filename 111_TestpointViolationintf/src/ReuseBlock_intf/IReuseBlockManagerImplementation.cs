/*
 * Defines the IUnknown-based COM interface that native code uses to reach a managed reuse-block
 * manager, supporting indexed lookup, count, add and remove. The base interface's members are
 * redeclared first with new because COM interop builds the vtable only from members declared on
 * the interface itself, in declaration order.
 */
using System.Runtime.InteropServices;

namespace ReuseBlock_intf;

[ComVisible(true), Guid("38fa7323-4198-5e9d-9afb-8d7a072b8c7e"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IReuseBlockManagerImplementation : BaseImplementation_intf.IBaseImplementation
{
    new nint GetOrCreateNativeWrapper();
    new void SetNativeWrapper(nint argValue);
    [return: MarshalAs(UnmanagedType.Interface)]
    new object GetOrCreateManagedWrapper();
    new void SetManagedWrapper([In, MarshalAs(UnmanagedType.Interface)] object argValue);
    new void DoDispose([MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper);
    new void InitAfterCreation();
    [return: MarshalAs(UnmanagedType.Interface)]
    IReuseBlockImplementation GetReuseBlock(int argIndex);
    int Count();
    void Add([In, MarshalAs(UnmanagedType.Interface)] IReuseBlockImplementation argReuseBlock);
    void Remove([In, MarshalAs(UnmanagedType.Interface)] IReuseBlockImplementation argReuseBlock);
}
