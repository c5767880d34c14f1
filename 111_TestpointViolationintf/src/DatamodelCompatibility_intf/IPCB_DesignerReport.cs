using System.Runtime.InteropServices;

namespace DatamodelCompatibility_intf
{
    /// <summary>
    /// A report the host writes (title and file name).
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_DesignerReport
    {
    }
}
