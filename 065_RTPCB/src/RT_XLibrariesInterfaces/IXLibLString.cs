using System;
using System.Runtime.InteropServices;

namespace RT_XLibrariesInterfaces
{
    /// <summary>
    /// Localized string of an extensible library: one value per language.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IXLibLString : IXLibObject
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetValue([In][MarshalAs(UnmanagedType.BStr)] string argLanguage);
    }
}
