using System;
using System.Runtime.InteropServices;
using RT_CommonInterfaces;
using rt_basic;

namespace RT_ClientServerInterface
{
    /// <summary>
    /// An options page's data manager that also imports its settings files in a given import mode.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IOptionsFormDataManagerExt : IOptionsFormDataManager
    {
        void LoadSettingsFromFilesByMode([In, MarshalAs(UnmanagedType.Interface)] IStrings argSettingsFiles, [In, MarshalAs(UnmanagedType.BStr)] string argDocumentsInstallPath, [In] TOptionsRecImportMode argImportMode);
    }
}
