using System.Runtime.InteropServices;

namespace PCBInterfaces
{
    /// <summary>
    /// The host's 3D model, second version: its file name and its raw model data set as text.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_Model2 : RT_PCB.IPCB_Model
    {
        void SetFileName(string argFileName);

        void SetRawModelData_String(string argData);

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetDataHash([In, MarshalAs(UnmanagedType.BStr)] string argHashType);

        string GetMD5Hash();

        string GetRawModelData_String();
    }
}
