using System;
using System.Runtime.InteropServices;
using RT_CommonInterfaces;

namespace RT_ClientServerInterface
{
    /// <summary>
    /// Holds the data the pages of the options form share, and moves it between the host's
    /// storage, exported preference files, a previous version and pre-R10 preferences.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IOptionsFormDataManager
    {
        void SaveSettingsToFiles([In, MarshalAs(UnmanagedType.Interface)] IStrings argSettingsFiles);
        void LoadSettingsFromFiles([In, MarshalAs(UnmanagedType.Interface)] IStrings argSettingsFiles, [In, MarshalAs(UnmanagedType.BStr)] string argDocumentsInstallPath);
        void LoadSettingsFromPreviousVersion([In] int argPreviousVersionIndex);
        void LoadSettingsFromPreR10DXPPrefs([In, MarshalAs(UnmanagedType.BStr)] string argRegistryPath, [In, MarshalAs(UnmanagedType.BStr)] string argExtractedPath);
    }
}
