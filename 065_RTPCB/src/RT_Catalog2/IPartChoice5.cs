using System;
using System.Runtime.InteropServices;

namespace RT_Catalog2
{
    /// <summary>
    /// A part choice with the revision of the component it belongs to.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPartChoice5 : IPartChoice4
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetItemRevisionGUID();
    }
}
