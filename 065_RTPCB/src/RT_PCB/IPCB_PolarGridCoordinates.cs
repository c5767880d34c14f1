/*
 * Exposes polar coordinate state: an availability flag, a settable angle, integer radius and
 * rotation, and the polar grid's name.
 */
using System.Runtime.InteropServices;

namespace RT_PCB
{
    [ComVisible(true), Guid("D6610A18-A8D6-4486-9BB9-F50AD6D40D04")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_PolarGridCoordinates
    {
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_PolarCoordAvailable();
        double GetState_PolarCoordAngle();
        void SetState_PolarCoordAngle([In] double argValue);
        int GetState_PolarCoordRadius();
        void SetState_PolarCoordRadius([In] int argValue);
        double GetState_PolarCoordRotation();
        void SetState_PolarCoordRotation([In] double argValue);
        /// <summary>
        /// With no MarshalAs attribute, this string takes the interop default for COM interface
        /// methods, which is a BSTR.
        /// </summary>
        string GetState_PolarGridName();
    }
}
