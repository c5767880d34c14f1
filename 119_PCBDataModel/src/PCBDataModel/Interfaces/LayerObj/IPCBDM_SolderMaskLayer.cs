using System.Runtime.InteropServices;

namespace PCBDataModel.Interfaces.LayerObj
{
    /// <summary>
    /// A solder mask layer of the layer stack (the stack's top and bottom dielectric).
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCBDM_SolderMaskLayer : PCBDataModel.Interfaces.GenericObject.IPCBDM_Object
    {
    }
}
