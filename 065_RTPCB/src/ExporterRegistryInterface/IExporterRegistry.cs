/*
 * Declares a COM interface that exposes exporter entries by Int32 index, together with their
 * count.
 */
using System;
using System.Runtime.InteropServices;

namespace ExporterRegistryInterface
{
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [System.Runtime.InteropServices.Guid("464802C9-31D8-4CAE-8E8B-2466E7365793")]
    public interface IExporterRegistry
    {
        /// <summary>
        /// Which indices are valid, and what happens outside that range, is decided by the
        /// implementation.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        IExporterEntry GetEntry(System.Int32 argIndex);
        System.Int32 Count();
    }
}
