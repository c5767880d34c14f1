using System;
using System.Runtime.InteropServices;

namespace RT_Catalog2
{
    /// <summary>
    /// A component whose part choices are asked for: its item and, when one revision is meant, that revision.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPartChoiceComponentID
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetItemGUID();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetItemRevisionGUID();
    }
}
