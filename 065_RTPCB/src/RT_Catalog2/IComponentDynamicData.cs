using System;
using System.Runtime.InteropServices;

namespace RT_Catalog2
{
    /// <summary>
    /// The dynamic data of a manufacturer part of a component: its part choice data and its supplier parts.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IComponentDynamicData
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        rt_basic.IInterfaceList GetSupplierComponentList();
    }
}
