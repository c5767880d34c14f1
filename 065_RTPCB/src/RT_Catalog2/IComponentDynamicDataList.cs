using System;
using System.Runtime.InteropServices;

namespace RT_Catalog2
{
    /// <summary>
    /// The dynamic data of the components a part catalog request named, one entry per manufacturer part and supplier.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IComponentDynamicDataList
    {
        int Add([In, MarshalAs(UnmanagedType.Interface)] object argItem);
        void Clear();
    }
}
