/*
 * Exposes to COM indexed access to measurement data and, for each measurement, its parameter
 * strings returned as BSTRs.
 */
using System.Runtime.InteropServices;

namespace SDFInterfaces
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("BA100920-7251-454E-87A1-CF756DF54FB7")]
    public interface IMeasurementInfo
    {
        TMeasurementData GetMeasurementData(int argIndex);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetMeasurementParam(int argMeasIndex, int argParamIndex);

    }   // IMeasurementInfo
}   // SDFInterfaces
