using System.Runtime.InteropServices;
using EDP;

namespace PartCatalog
{
    /// <summary>
    /// COM-visible list of StockItems.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class StockItemList : InterfaceList
    {
    }
}
