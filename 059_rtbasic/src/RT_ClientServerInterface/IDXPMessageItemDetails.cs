using System;
using System.Runtime.InteropServices;

namespace RT_ClientServerInterface
{
    /// <summary>
    /// Details of a Messages panel item: a tree of sub items.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDXPMessageItemDetails
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        IDXPMessageSubItem GetRootItem();
    }
}
