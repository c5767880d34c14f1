using System;
using System.Runtime.InteropServices;

namespace Rt_Schematic
{
    /// <summary>
    /// Schematic object that carries a voltage.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISch_Voltage
    {
        /// <summary>The kind of signal the source gives (the simulation dashboard's source kind).</summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_SignalType();
    }
}
