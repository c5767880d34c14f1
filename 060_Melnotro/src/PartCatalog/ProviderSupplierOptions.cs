using System.Runtime.InteropServices;

namespace PartCatalog
{
    /// <summary>
    /// The options of a part source: their own GUID, the source's, the supplier's name (when
    /// known) and the options' data.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class ProviderSupplierOptions
    {
        private readonly string guid;
        private readonly string partSourceGuid;
        private readonly string supplierName;
        private readonly string data;

        public ProviderSupplierOptions(string argGuid, string argPartSourceGuid, string argSupplierName, string argData)
        {
            guid = argGuid;
            partSourceGuid = argPartSourceGuid;
            supplierName = argSupplierName;
            data = argData;
        }

        public string GetGUID() => guid;

        public string GetPartSourceGUID() => partSourceGuid;

        public string GetSupplierName() => supplierName;

        public string GetData() => data;
    }
}
