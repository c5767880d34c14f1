using Rt_Schematic;
using System.Runtime.InteropServices;

namespace SCHInterfaces
{
    /// <summary>
    /// Host interface ISchHarnessDocument (implemented by the schematic data model's SchHarnessDocument).
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISchHarnessDocument : ISchDocument
    {
        IConnectionsArray GetState_WireConnections();
        IConnectionsArray GetState_BusConnections();
        void GraphicallyInvalidateReferenceItems();
        THarnessLengthUnit GetState_LengthUnit();
    }
}
