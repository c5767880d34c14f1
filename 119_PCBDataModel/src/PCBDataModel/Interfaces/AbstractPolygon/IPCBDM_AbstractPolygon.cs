using System.Runtime.InteropServices;

namespace PCBDataModel.Interfaces.AbstractPolygon
{
    /// <summary>
    /// A polygon of the data model, as the polygon implementations hand it out.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCBDM_AbstractPolygon
    {
    }
}
