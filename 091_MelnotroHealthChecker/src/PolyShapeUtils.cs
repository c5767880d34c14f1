/*
 * Native entry point into PolyShapeUtils.dll. GetShapeFactory uses the stdcall convention, records
 * the last Win32 error and marshals its out argument as a COM interface, returning an
 * IShapeFactory.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using RT_PolyShapeUtils_Interfaces;

namespace Melnotro.HealthChecker
{
    [ExcludeFromCodeCoverage]
    public static class PolyShapeUtils
    {
        [DllImport("PolyShapeUtils.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        public static extern void GetShapeFactory([MarshalAs(UnmanagedType.Interface)] out IShapeFactory argResult);
    }
}
