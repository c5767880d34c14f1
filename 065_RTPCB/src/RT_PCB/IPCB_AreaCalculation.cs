using System;
using System.Runtime.InteropServices;

namespace RT_PCB
{
    /// <summary>
    /// The area of a host object that has one (a component): read and set in square coordinate units.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_AreaCalculation
    {
        double GetState_Area();

        void SetState_Area(double argValue);
    }
}
