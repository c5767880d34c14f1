using System.Runtime.InteropServices;

namespace PCBDataModel.Interfaces.LayerObj
{
    /// <summary>
    /// The substacks a drill layer pair spans.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCBDM_DrillLayerPairSubstacks : PCBDataModel.Interfaces.GenericObject.IPCBDM_Object
    {
    }
}
