/*
 * Declares the matching builder interface: getter and setter pairs for start angle, end angle and
 * height, plus GetWireLoop, which returns an IPCB_WireLoop as a COM interface pointer. Declaration
 * order fixes each member's slot.
 */
using System;
using System.Runtime.InteropServices;
using Basic;

namespace RT_PCB
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("24473F66-19D6-4590-A42A-F4EDF36DE954")]
    public interface IPCB_WireLoopJedecBuilder : IPCB_WireLoopBuilder
    {
        new IntPtr I_ObjectAddress();

        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_WireLoop GetWireLoop();

        double GetProperty_StartAngle();

        void SetProperty_StartAngle(double argStartAngle);

        double GetProperty_EndAngle();

        void SetProperty_EndAngle(double argEndAngle);

        int GetProperty_Height();

        void SetProperty_Height(int argHeight);
    }
}
