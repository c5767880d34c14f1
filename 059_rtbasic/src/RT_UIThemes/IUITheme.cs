using System;
using System.Runtime.InteropServices;

namespace RT_UIThemes
{
    /// <summary>
    /// A user-interface theme.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IUITheme
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetHRID();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetAttributeDictionary();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetLayoutId();
    }
}
