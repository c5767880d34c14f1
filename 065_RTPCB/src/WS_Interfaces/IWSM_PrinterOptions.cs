using System;
using System.Runtime.InteropServices;

namespace WS_Interfaces
{
    /// <summary>
    /// Printer options of an output job or printer medium: the options record, its parameter-string form, and clearing.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IWSM_PrinterOptions
    {
        RT_Outputs.TPrinterOptionsRecord GetOptions();
        void SetOptions([In] RT_Outputs.TPrinterOptionsRecord argValue);
        void Import_FromParameters([In] [MarshalAs(UnmanagedType.BStr)] string argParameters);
        void Export_ToParameters([MarshalAs(UnmanagedType.BStr)] ref string argParameters);
        void Clear();
    }
}
