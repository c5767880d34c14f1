using System;
using System.Runtime.InteropServices;

namespace Rt_Schematic
{
    /// <summary>
    /// An OpenBus component on a schematic sheet, with its designator.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IOpenBus_Component : ISch_BasicContainer
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        ISch_Designator GetState_Designator();
    }
}
