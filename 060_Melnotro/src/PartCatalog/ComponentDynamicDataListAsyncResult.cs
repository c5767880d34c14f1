using System.Runtime.InteropServices;
using System.Threading;
using RT_Catalog2;

namespace PartCatalog
{
    /// <summary>
    /// The dynamic data of components, which may still be coming: the result is handed out at once
    /// and completed when the request ends; the request stops when its cancellation is asked for.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class ComponentDynamicDataListAsyncResult : PartCatalog2Result, IComponentDynamicDataListAsyncResult
    {
        private readonly ComponentDynamicDataList componentDynamicDataList = new ComponentDynamicDataList();
        private volatile bool isCompleted;

        public CancellationTokenSource CancellationToken { get; } = new CancellationTokenSource();

        public IComponentDynamicDataList GetComponentDynamicDataList()
        {
            return componentDynamicDataList;
        }

        public bool GetIsCompleted()
        {
            return isCompleted;
        }

        public void SetIsCompleted(bool argValue)
        {
            isCompleted = argValue;
        }
    }
}
