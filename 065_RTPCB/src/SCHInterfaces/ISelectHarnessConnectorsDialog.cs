using System.Runtime.InteropServices;

namespace SCHInterfaces
{
    /// <summary>
    /// Lets the user choose the objects a harness connection point is given; GetConnectorIds gives their unique ids, separated by commas.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISelectHarnessConnectorsDialog
    {
        bool Run(ISchHarnessLayoutConnectionPoint connectionPoint);
        string GetConnectorIds();
    }
}
