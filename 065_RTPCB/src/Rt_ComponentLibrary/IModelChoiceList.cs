/*
 * A COM list of IModelChoice items, reached through Count, Add, Delete and Get. Delete and Get
 * both take an Int32 position.
 */
using System;
using System.Runtime.InteropServices;

namespace Rt_ComponentLibrary
{
    [ComVisible(true)]
    [Guid("B7DA9E7D-BC23-4757-AEE6-7763B6B4C3AA")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IModelChoiceList : IAbstractObjectList
    {
        IntPtr I_ObjectAddress();
        Int32 Count();
        Int32 Add([MarshalAs(UnmanagedType.Interface)] IModelChoice argItem);
        void Delete(Int32 argI);
        [return: MarshalAs(UnmanagedType.Interface)] IModelChoice Get(Int32 argI);
    }
}
