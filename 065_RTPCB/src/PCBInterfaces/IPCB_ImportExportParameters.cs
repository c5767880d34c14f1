/*
 * Declares a COM interface whose two methods each take a parameter object as an untyped IUnknown
 * pointer, one for export and one for import.
 */
using System;
using System.Runtime.InteropServices;
using RT_ParameterList;
using RT_PCB;

namespace PCBInterfaces
{
    [Guid("BCE46597-332C-408C-8C00-8F48C9DB92DC")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_ImportExportParameters
    {
        void Export_ToParameters([In][MarshalAs(UnmanagedType.Interface)] object argParameters);
        void Import_FromParameters([In][MarshalAs(UnmanagedType.Interface)] object argParameters);
    }
}
