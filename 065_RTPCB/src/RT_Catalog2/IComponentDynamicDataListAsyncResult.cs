using System;
using System.Runtime.InteropServices;

namespace RT_Catalog2
{
    /// <summary>
    /// The dynamic data (manufacturer and supplier parts) of the components a part catalog request named.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IComponentDynamicDataListAsyncResult : IPartCatalog2AsyncResult
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        IComponentDynamicDataList GetComponentDynamicDataList();
    }
}
