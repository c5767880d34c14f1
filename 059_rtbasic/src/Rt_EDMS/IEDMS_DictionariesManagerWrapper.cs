using System.Runtime.InteropServices;

namespace Rt_EDMS
{
    /// <summary>
    /// The server's managed dictionaries as the design server manager hands them to plug-ins: the
    /// members of IEDMS_DictionariesManager that they call, with the dictionaries as their wrappers
    /// (IEDMS_DictionaryWrapper, IEDMS_DictionaryListWrapper).
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IEDMS_DictionariesManagerWrapper
    {
        [return: MarshalAs(UnmanagedType.I1)]
        bool HasManagementPermissions();
        void OpenManagementPage();
        [return: MarshalAs(UnmanagedType.Interface)]
        IEDMS_DictionaryWrapper GetDictionary([In, MarshalAs(UnmanagedType.BStr)] string argGUID);
        [return: MarshalAs(UnmanagedType.Interface)]
        IEDMS_DictionaryListWrapper GetDictionaryList();
        [return: MarshalAs(UnmanagedType.I1)]
        bool ValidateValue([In, MarshalAs(UnmanagedType.BStr)] string argDictionaryGUID, [In, MarshalAs(UnmanagedType.BStr)] string argValue);
    }
}
