using System.Runtime.InteropServices;
using EDP;
using RT_Catalog2;

namespace PartCatalog
{
    /// <summary>
    /// The dynamic data of a manufacturer part of a component: its part choice data (with its
    /// parameters) and its supplier parts (SupplierComponent3).
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class ComponentDynamicData : IComponentDynamicData
    {
        private readonly IPartChoice3 partChoice;
        private readonly InterfaceList supplierComponentList = new InterfaceList();

        public ComponentDynamicData(IPartChoice3 argPartChoice)
        {
            partChoice = argPartChoice;
        }

        public IPartChoice3 GetPartChoice()
        {
            return partChoice;
        }

        public rt_basic.IInterfaceList GetSupplierComponentList()
        {
            return supplierComponentList;
        }
    }
}
