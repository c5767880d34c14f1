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
        // What 167's OpenBus signal wirer asks of a component: its kind, its ports, its internal
        // pins of a kind, its interface type and whether compilation masks it.
        TOpenBusComponentKind GetState_Kind();
        [return: MarshalAs(UnmanagedType.Interface)]
        IOpenBus_PortCollection GetState_SchPorts();
        [return: MarshalAs(UnmanagedType.Interface)]
        ISch_BasicContainer GetContainer_InternalPins(TOpenBusInternalPinType argPinType);
        TOpenBusComponentInterfaceType GetState_InterfaceType();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_CompilationMasked();
    }
}
