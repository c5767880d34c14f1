/*
 * Acts as a list of IPartChoice items with Count, Get, Add and Delete by Int32 position.
 * FindByCatalogGUID looks an item up by its catalog GUID string, the value IPartChoice stores.
 */
using System;
using System.Runtime.InteropServices;

namespace Rt_ComponentLibrary
{
    [ComVisible(true)]
    [Guid("5AE1CC25-BF5A-4595-8393-933145C08657")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPartChoiceListLink : IAbstractObject
    {
        IntPtr I_ObjectAddress();
        Int32 Count();
        /// <summary>
        /// Get comes before Add here, unlike the other lists, so Get sits in slot 5 right after
        /// Count and Add in slot 6.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)] IPartChoice Get(Int32 argIndex);
        Int32 Add([MarshalAs(UnmanagedType.Interface)] IPartChoice argItem);
        void Delete(Int32 argI);
        [return: MarshalAs(UnmanagedType.Interface)] IPartChoice FindByCatalogGUID([MarshalAs(UnmanagedType.BStr)] string argCatalogGUID);
    }
}
