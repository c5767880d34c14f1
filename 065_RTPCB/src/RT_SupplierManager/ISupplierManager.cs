using System;
using System.Runtime.InteropServices;

namespace RT_SupplierManager
{
    /// <summary>
    /// The supplier manager.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISupplierManager
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        ISupplierImportParameterPref FindImportParameterPreferences([MarshalAs(UnmanagedType.BStr)] string argName);
        int GetImportParameterPreferencesCount();
        [return: MarshalAs(UnmanagedType.Interface)]
        ISupplierImportParameterPref GetImportParameterPreferences(int argIndex);
        int GetSuggestedKeywordParameterCount();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetSuggestedKeywordParameter(int argIndex);
    }
}
