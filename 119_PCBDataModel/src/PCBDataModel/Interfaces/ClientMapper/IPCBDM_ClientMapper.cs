using System.Runtime.InteropServices;

namespace PCBDataModel.Interfaces.ClientMapper
{
    /// <summary>
    /// The host's data-model object as the client maps it: what containers, layer stacks and iterators hand out and take; callers cast it to the object's own interface.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCBDM_ClientMapper
    {
    }
}
