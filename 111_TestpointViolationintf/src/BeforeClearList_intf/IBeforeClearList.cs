/*
 * Declares a COM-visible, IUnknown-based callback with one Invoke method that receives a container
 * interface pointer.
 */
using System;
using System.Runtime.InteropServices;

namespace BeforeClearList_intf
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("35075155-1535-427F-9C1B-3B64DA5EDD4F")]
    public interface IBeforeClearList
    {
        void Invoke([In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argViolList);
    }
}
