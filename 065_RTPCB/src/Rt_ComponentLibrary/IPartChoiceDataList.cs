/*
 * A COM list of IPartChoiceData items with Count, Add, Delete and Get by Int32 position.
 * Count_IPartChoiceDataList is a second Int32 count method with its own slot: Count is slot 4 and
 * it is slot 7.
 */
using System;
using System.Runtime.InteropServices;

namespace Rt_ComponentLibrary
{
    [ComVisible(true)]
    [Guid("5030AD19-E0A5-40FD-BA8F-8FEA05C9AB93")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPartChoiceDataList : IAbstractObjectList
    {
        IntPtr I_ObjectAddress();
        Int32 Count();
        Int32 Add([MarshalAs(UnmanagedType.Interface)] IPartChoiceData argItem);
        void Delete(Int32 argI);
        Int32 Count_IPartChoiceDataList();
        [return: MarshalAs(UnmanagedType.Interface)] IPartChoiceData Get(Int32 argI);
    }
}
