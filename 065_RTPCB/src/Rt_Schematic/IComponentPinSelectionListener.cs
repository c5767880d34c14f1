using System;
using System.Runtime.InteropServices;

namespace Rt_Schematic
{
    /// <summary>
    /// Receives the pin selection of a component when it changes.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IComponentPinSelectionListener
    {
        void ComponentPinSelectionChanged([MarshalAs(UnmanagedType.BStr)] string argNewPinSelectionList);
    }
}
