/*
 * Declares a two-method COM interface that hands a caller-supplied IWideParameterList, as a typed
 * interface pointer, to an export method and an import method.
 */
using System;
using System.Runtime.InteropServices;
using RT_ParameterList;

namespace PCBInterfaces
{
    [Guid("B5DA0777-06FB-4FCA-A633-EF57AFFD7AB2")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_GridManager_SaveLoadParameters
    {
        void Export_ToParameters([In][MarshalAs(UnmanagedType.Interface)] IWideParameterList argParameters);
        void Import_FromParameters([In][MarshalAs(UnmanagedType.Interface)] IWideParameterList argParameters);
    }
}
