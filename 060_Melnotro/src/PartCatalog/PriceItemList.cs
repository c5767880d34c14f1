using System.Runtime.InteropServices;
using EDP;

namespace PartCatalog
{
    /// <summary>
    /// COM-visible list of PriceItems.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class PriceItemList : InterfaceList
    {
    }
}
