/*
 * A COM list of IPartChoiceListChoice items, each wrapping one part choice list link. Items are
 * reached through Count, Add, Delete and Get with Int32 positions.
 */
using System;
using System.Runtime.InteropServices;

namespace Rt_ComponentLibrary
{
    [ComVisible(true)]
    [Guid("49440A41-20F6-4F6E-947F-B6A9EB141FAC")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPartChoiceListChoiceList : IAbstractObjectList
    {
        IntPtr I_ObjectAddress();
        Int32 Count();
        Int32 Add([MarshalAs(UnmanagedType.Interface)] IPartChoiceListChoice argItem);
        void Delete(Int32 argI);
        [return: MarshalAs(UnmanagedType.Interface)] IPartChoiceListChoice Get(Int32 argI);
    }
}
