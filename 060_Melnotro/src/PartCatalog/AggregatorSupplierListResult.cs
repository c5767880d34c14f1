using System.Runtime.InteropServices;
using EDP;

namespace PartCatalog
{
    /// <summary>
    /// A part catalog result holding the active suppliers (AggregatorSupplier).
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class AggregatorSupplierListResult : PartCatalog2Result
    {
        private readonly InterfaceList list = new InterfaceList();

        public InterfaceList GetAggregatorSupplierList()
        {
            return list;
        }
    }
}
