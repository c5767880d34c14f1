using Rt_Schematic;
using System.Runtime.InteropServices;

namespace SCHInterfaces
{
    /// <summary>
    /// Host interface ISchHarnessLibrary (implemented by the schematic data model's SchHarnessLibrary).
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISchHarnessLibrary : ISchLib
    {
        IConnectionsArray GetState_WireConnections();
        IConnectionsArray GetState_BusConnections();
    }
}
