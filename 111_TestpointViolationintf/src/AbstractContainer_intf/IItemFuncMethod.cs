/*
 * Callback interface whose single Invoke receives a contained object and returns a bool marshaled
 * as one byte; ProcessItemsAllowAbort takes it.
 */
using System.Runtime.InteropServices;
using ContainedObject_intf;

namespace AbstractContainer_intf
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("0055F6CB-A0F9-4390-BBD5-640D3A8A5D2E")]

    public interface IItemFuncMethod
    {
        [return: MarshalAs(UnmanagedType.I1)]
        bool Invoke([In, MarshalAs(UnmanagedType.Interface)] IContainedObjectImplementation argP);
    }
}
