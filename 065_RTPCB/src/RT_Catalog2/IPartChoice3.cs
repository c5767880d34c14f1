using System;
using System.Runtime.InteropServices;

namespace RT_Catalog2
{
    /// <summary>
    /// A part choice with the supplier lifecycle status of its part, its photo, documents, manufacturer aliases and parameters.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPartChoice3 : IPartChoice2
    {
        RT_Supplier.TSupplierLifecycleStatusID GetLifeCycleStatusID();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetLifeCycleStatusName();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetLifeCycleStatus();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProductPhotoURL();
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_CommonInterfaces.IStrings GetSupportingDocuments();
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_CommonInterfaces.IStrings GetManufacturerAliases();
        [return: MarshalAs(UnmanagedType.Interface)]
        IPartParameterList GetParameters();
    }
}
