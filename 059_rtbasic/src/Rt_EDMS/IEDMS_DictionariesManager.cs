using System.Runtime.InteropServices;

namespace Rt_EDMS
{
    /// <summary>
    /// The server's managed dictionaries as the host asks for them (part 053 serves them): loading
    /// starts and stops with the connection, values are checked against a dictionary by its GUID.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IEDMS_DictionariesManager
    {
        void Start();
        void Stop();
        [return: MarshalAs(UnmanagedType.I1)]
        bool HasManagementPermissions();
        void OpenManagementPage();
        [return: MarshalAs(UnmanagedType.Interface)]
        IEDMS_Dictionary GetDictionary([In, MarshalAs(UnmanagedType.BStr)] string argGUID);
        [return: MarshalAs(UnmanagedType.Interface)]
        IEDMS_DictionaryList GetDictionaryList();
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsDictionaryExists([In, MarshalAs(UnmanagedType.BStr)] string argGUID);
        [return: MarshalAs(UnmanagedType.I1)]
        bool ValidateValue([In, MarshalAs(UnmanagedType.BStr)] string argDictionaryGUID, [In, MarshalAs(UnmanagedType.BStr)] string argValue);
    }
}
