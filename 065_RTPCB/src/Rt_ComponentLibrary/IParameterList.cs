/*
 * A COM list of IParameter items with Count, Add, Delete and Get by Int32 position, plus
 * FindByName, which takes the name as an [In] BSTR. IGroup hands one out through Parameters() and
 * offers FindParameterByName with the same argument.
 */
using System;
using System.Runtime.InteropServices;

namespace Rt_ComponentLibrary
{
    [ComVisible(true)]
    [Guid("B7DA9E7D-BC23-4757-AEE6-7763B6B4C3AA")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IParameterList : IAbstractObjectList
    {
        IntPtr I_ObjectAddress();
        Int32 Count();
        Int32 Add([MarshalAs(UnmanagedType.Interface)] IParameter argItem);
        void Delete(Int32 argI);
        [return: MarshalAs(UnmanagedType.Interface)] IParameter Get(Int32 argI);
        [return: MarshalAs(UnmanagedType.Interface)] IParameter FindByName([In] [MarshalAs(UnmanagedType.BStr)] string argName);
    }
}
