using System.Runtime.InteropServices;

namespace SCHInterfaces
{
    /// <summary>
    /// Host interface ISchHarnessWiringDiagram (implemented by the schematic data model's
    /// SchHarnessWiringDiagram). The callers use only the harness document members, which it inherits.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISchHarnessWiringDiagram : ISchHarnessDocument
    {
    }
}
