/*
 * Declares a COM interface for one exporter entry that returns its format, name and server as
 * strings and answers whether it supports a given capabilities set.
 */
using System;
using System.Runtime.InteropServices;

namespace ExporterRegistryInterface
{
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [System.Runtime.InteropServices.Guid("41C2B9B2-C7D8-42D1-BD4D-88358F7ED270")]
    public interface IExporterEntry
    {
        /// <summary>
        /// Each string is returned as a BSTR that the marshaler converts to a managed string and
        /// frees.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        System.String GetFormat();
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        System.String GetName();
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        System.String GetServer();
        /// <summary>
        /// The answer is marshaled as a one-byte boolean, not a four-byte BOOL.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        System.Boolean Supports(TExtendedCapabilitiesSet argCapabilities);
    }
}
