using System.Runtime.InteropServices;
using EDP;

namespace PartCatalog
{
    /// <summary>
    /// A part catalog result holding the part sources' options (ProviderSupplierOptions).
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class ProviderSupplierOptionsListResult : PartCatalog2Result
    {
        private readonly InterfaceList list = new InterfaceList();

        public InterfaceList GetProviderSupplierOptionsList()
        {
            return list;
        }
    }
}
