using System;
using System.Runtime.InteropServices;

namespace RT_Catalog2
{
    /// <summary>
    /// The part catalog of a vault.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPartCatalog2
    {
        /// <summary>
        /// Takes the item GUIDs joined by '|'; unless it waits, the result is handed to the
        /// callback (an IPartCatalog2AsyncCallback) when the request completes.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IComponentDynamicDataListAsyncResult GetComponentDynamicDataListAsync([In, MarshalAs(UnmanagedType.BStr)] string argItemGUIDs, TDynamicDataParameterList argParameterList, [MarshalAs(UnmanagedType.I1)] bool argWaitUntilCompleted, [In, MarshalAs(UnmanagedType.Interface)] object argCallback);
    }
}
