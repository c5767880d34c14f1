using System.Runtime.InteropServices;
using PCBDataModel.Interfaces.GenericObject;

namespace PCBDataModel.Interfaces.Text
{
    /// <summary>
    ///  Represents Text in PCB documents.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("ED7E02CD-F50D-4FB0-85F1-850E383F1FF4")]
    public interface IPCBDM_Text : IPCBDM_Object
    {
        /// <summary>
        ///  Unique id of the object
        /// </summary>
        nint UID();
    }
}
