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

        /// <summary>
        /// The amount in the target currency by the host's exchange rates; NaN when a currency is
        /// unknown.
        /// </summary>
        double ConvertCurrency(double argAmount, [MarshalAs(UnmanagedType.BStr)] string argSourceCurrency, [MarshalAs(UnmanagedType.BStr)] string argTargetCurrency);

        /// <summary>Adds the codes of the currencies the host knows to the list.</summary>
        void FillCurrencyList([MarshalAs(UnmanagedType.Interface)] RT_CommonInterfaces.IStrings argCurrencies);
    }
}
