using System.Runtime.InteropServices;
using EDP;
using RT_Catalog2;

namespace PartCatalog
{
    /// <summary>
    /// COM-visible list of components' dynamic data.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class ComponentDynamicDataList : InterfaceList, IComponentDynamicDataList
    {
    }
}
