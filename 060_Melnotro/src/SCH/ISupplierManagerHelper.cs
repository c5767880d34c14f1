using RT_SupplierManager;

namespace SCH
{
    /// <summary>
    /// Calls on the supplier manager given as an argument.
    /// </summary>
    public static class ISupplierManagerHelper
    {
        public static ISupplierImportParameterPref FindImportParameterPreferences(ISupplierManager manager, string argName) => manager.FindImportParameterPreferences(argName);
    }
}
