using System;
using System.Runtime.InteropServices;

namespace RT_Catalog2
{
    /// <summary>
    /// Receives the result of an asynchronous part catalog request.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPartCatalog2AsyncCallback
    {
        void HandleCallback([In, MarshalAs(UnmanagedType.Interface)] IPartCatalog2AsyncResult argResult);
    }
}
