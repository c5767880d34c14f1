/*
 * Holds IModelLink items by Int32 position through Count, Add, Delete and Get, and adds two
 * lookups, Find and FindOrCreate. Both lookups take a vault GUID string and then a revision GUID
 * string.
 */
using System;
using System.Runtime.InteropServices;

namespace Rt_ComponentLibrary
{
    [ComVisible(true)]
    [Guid("5434EC75-3553-48B5-B19A-B013B28F13E0")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IModelLinkList : IAbstractObjectList
    {
        IntPtr I_ObjectAddress();
        Int32 Count();
        Int32 Add([MarshalAs(UnmanagedType.Interface)] IModelLink argItem);
        void Delete(Int32 argI);
        /// <summary>
        /// Both lookups mark their strings [In] and return the link as an interface pointer.
        /// Argument order matters, since both parameters are plain strings.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)] IModelLink Find([In] [MarshalAs(UnmanagedType.BStr)] string argVaultGUID, [In] [MarshalAs(UnmanagedType.BStr)] string argRevisionGUID);
        [return: MarshalAs(UnmanagedType.Interface)] IModelLink FindOrCreate([In] [MarshalAs(UnmanagedType.BStr)] string argVaultGUID, [In] [MarshalAs(UnmanagedType.BStr)] string argRevisionGUID);
        [return: MarshalAs(UnmanagedType.Interface)] IModelLink Get(Int32 argI);
    }
}
