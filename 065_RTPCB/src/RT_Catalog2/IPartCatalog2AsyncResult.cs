using System;
using System.Runtime.InteropServices;

namespace RT_Catalog2
{
    /// <summary>
    /// The result of an asynchronous part catalog request, handed to its IPartCatalog2AsyncCallback.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPartCatalog2AsyncResult
    {
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetIsSuccess();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetErrorMessage();
    }
}
