/*
 * Stores only a catalog GUID string for one part choice, with a getter and setter after the
 * pointer accessor. IPartChoiceListLink.FindByCatalogGUID takes the same kind of string.
 */
using System;
using System.Runtime.InteropServices;

namespace Rt_ComponentLibrary
{
    [ComVisible(true)]
    [Guid("5D6F4776-7C92-4991-8AF8-6877F705F804")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPartChoice : IAbstractObject
    {
        IntPtr I_ObjectAddress();
        [return: MarshalAs(UnmanagedType.BStr)] string GetCatalogGuid();
        void SetCatalogGuid([MarshalAs(UnmanagedType.BStr)] string argValue);
    }
}
