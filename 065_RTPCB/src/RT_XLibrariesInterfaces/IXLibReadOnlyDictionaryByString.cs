/*
 * Declares a string-keyed, read-only COM lookup of IXLibObject values; because it derives from
 * IXLibObject itself, a dictionary can be passed wherever such an object is expected.
 */
using System;
using System.Runtime.InteropServices;

namespace RT_XLibrariesInterfaces
{
    /// <summary>
    /// Read-only dictionary of extensible-library objects keyed by string.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IXLibReadOnlyDictionaryByString : IXLibObject
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        IXLibObject GetValue([In][MarshalAs(UnmanagedType.BStr)] string argKey);

        [return: MarshalAs(UnmanagedType.I1)]
        bool ContainsKey([In][MarshalAs(UnmanagedType.BStr)] string argKey);
    }
}
