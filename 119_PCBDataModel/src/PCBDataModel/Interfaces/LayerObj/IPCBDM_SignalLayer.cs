using System.Runtime.InteropServices;

namespace PCBDataModel.Interfaces.LayerObj
{
    /// <summary>
    /// A signal layer of the layer stack (the default kind a layer iterator walks).
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCBDM_SignalLayer : PCBDataModel.Interfaces.GenericObject.IPCBDM_Object
    {
    }
}
