using RT_Catalog2;

namespace SCH
{
    /// <summary>
    /// Calls on a dynamic data request's result given as an argument.
    /// </summary>
    public static class IComponentDynamicDataListAsyncResultHelper
    {
        public static IComponentDynamicDataList GetComponentDynamicDataList(IComponentDynamicDataListAsyncResult result) => result.GetComponentDynamicDataList();
    }
}
