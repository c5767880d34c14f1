/*
 * A COM list of IGroup items: Count returns an Int32 size, Add takes a group and returns an Int32,
 * and Get fetches an item by Int32 position.
 */
using System;
using System.Runtime.InteropServices;

namespace Rt_ComponentLibrary
{
    [ComVisible(true)]
    [Guid("0C7C228B-5CAC-449F-8145-893D166CFC46")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IGroupList : IAbstractObjectList
    {
        IntPtr I_ObjectAddress();
        Int32 Count();
        Int32 Add([MarshalAs(UnmanagedType.Interface)] IGroup argItem);
        [return: MarshalAs(UnmanagedType.Interface)] IGroup Get(Int32 argI);
    }
}
