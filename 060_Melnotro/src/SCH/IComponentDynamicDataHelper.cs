using RT_Catalog2;
using RT_InterfaceListAdapter;

namespace SCH
{
    /// <summary>
    /// Calls on a component's dynamic data given as an argument.
    /// </summary>
    public static class IComponentDynamicDataHelper
    {
        public static IInterfaceListAdapter GetSupplierComponentList(IComponentDynamicData data) =>
            Basic.DotNetHelpers.Factory.CreateInterfaceListAdapter(data.GetSupplierComponentList());
    }
}
