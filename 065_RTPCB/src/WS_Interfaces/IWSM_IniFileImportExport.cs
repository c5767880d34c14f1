using System.Runtime.InteropServices;

namespace WS_Interfaces
{
    /// <summary>
    /// Options of a project (database update, library update) that are written to and read from a section of the project file, and reset to defaults.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IWSM_IniFileImportExport
    {
        void SetState_Default();
        void Import_FromFile([In, MarshalAs(UnmanagedType.Interface)] RT_ClientServerInterface.IOptionsReader argIniFile, [In] [MarshalAs(UnmanagedType.BStr)] string argSection);
        void Export_ToFile([In, MarshalAs(UnmanagedType.Interface)] RT_ClientServerInterface.IOptionsWriter argIniFile, [In] [MarshalAs(UnmanagedType.BStr)] string argSection);
    }
}
