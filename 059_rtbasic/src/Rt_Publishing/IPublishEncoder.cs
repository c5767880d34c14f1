/*
 * Describes one named publishing encoder as a COM interface. It reports its name and type, encodes
 * a source path through Encode, and saves or restores indexed settings as parameter strings.
 */
using rt_impl;
using rt_basic;
using RT_ClientServerInterface;
using System;
using System.Runtime.InteropServices;
using VFSTypes;

namespace Rt_Publishing
{
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("7DCDA0BF-9588-41AA-B66A-E4E084578CBC")]
    public interface IPublishEncoder
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetEncoderName();
        void SetEncoderName([MarshalAs(UnmanagedType.BStr)] string argValue);

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetEncoderTypeName();
        /// <summary>
        /// The output directory goes in by reference as a BSTR, so the implementation can return a
        /// different path from the one it was given. The outcome comes back as an IPublishResult.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPublishResult Encode([In, MarshalAs(UnmanagedType.BStr)] string argSourceDirectory, [In, MarshalAs(UnmanagedType.BStr)] string argRelativePath, [MarshalAs(UnmanagedType.BStr)] ref string argOutputDirectory);

        [return: MarshalAs(UnmanagedType.BStr)]
        string ExportToParameters(int argi);
        void ImportFromParameters(int argi, [MarshalAs(UnmanagedType.BStr)] string argParameters);
    }
}
