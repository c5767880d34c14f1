/*
 * Reads typed option values by section and name, and each scalar read also takes a default value
 * argument. Booleans cross as one-byte I1 values, strings as BSTRs, and list results as
 * RT_CommonInterfaces.IStrings.
 */
using System;
using System.Runtime.InteropServices;

namespace RT_ClientServerInterface
{
    /// <summary>
    /// Reads named option values, by section and name, from an options store.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IOptionsReader
    {
        /// <summary>
        /// I1 on both the result and argDefault makes this bool one byte instead of the four-byte
        /// default BOOL, and the native side must use the same size.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool ReadBoolean([In, MarshalAs(UnmanagedType.BStr)] string argSection, [In, MarshalAs(UnmanagedType.BStr)] string argName, [In, MarshalAs(UnmanagedType.I1)] bool argDefault);
        int ReadInteger([In, MarshalAs(UnmanagedType.BStr)] string argSection, [In, MarshalAs(UnmanagedType.BStr)] string argName, [In] int argDefault);
        double ReadDouble([In, MarshalAs(UnmanagedType.BStr)] string argSection, [In, MarshalAs(UnmanagedType.BStr)] string argName, [In] double argDefault);
        /// <summary>
        /// The default argDefault = null exists only in C#. COM callers still pass the argument,
        /// and C# callers that omit it send a null BSTR.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string ReadString([In, MarshalAs(UnmanagedType.BStr)] string argSection, [In, MarshalAs(UnmanagedType.BStr)] string argName, [In, MarshalAs(UnmanagedType.BStr)] string argDefault = null);
        [return: MarshalAs(UnmanagedType.I1)]
        bool ValueExists([In, MarshalAs(UnmanagedType.BStr)] string argSection, [In, MarshalAs(UnmanagedType.BStr)] string argName);
        [return: MarshalAs(UnmanagedType.I1)]
        bool SectionExists([In, MarshalAs(UnmanagedType.BStr)] string argSection);
        [return: MarshalAs(UnmanagedType.BStr)]
        string ReadSection([In, MarshalAs(UnmanagedType.BStr)] string argSection);
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_CommonInterfaces.IStrings GetSections([In, MarshalAs(UnmanagedType.BStr)] string argPrefix);
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_CommonInterfaces.IStrings ReadAllValues([In, MarshalAs(UnmanagedType.BStr)] string argSection);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetFileName();
    }
}
