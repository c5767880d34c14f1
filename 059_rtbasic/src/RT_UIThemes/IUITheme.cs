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
        /// <summary>
        /// The unscaled size the theme gives a named element in a state (empty: the normal state);
        /// false when the theme sets none.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Bool)]
        bool GetElementSize([MarshalAs(UnmanagedType.BStr)] string argElementName, [MarshalAs(UnmanagedType.BStr)] string argState, out int argSize);
        /// <summary>
        /// The colour the theme gives an element of a group (the waveform viewer, 313, reads its
        /// chart colours so); false when the theme sets none.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Bool)]
        bool GetElementColor([MarshalAs(UnmanagedType.BStr)] string argGroupName, [MarshalAs(UnmanagedType.BStr)] string argElementName, out uint argColor);
    }
}
