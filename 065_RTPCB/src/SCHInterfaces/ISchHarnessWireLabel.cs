using System.Runtime.InteropServices;

namespace SCHInterfaces
{
    /// <summary>
    /// Host interface ISchHarnessWireLabel (implemented by the schematic data model's SchHarnessWireLabel).
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISchHarnessWireLabel : ILabel
    {
    }
}
