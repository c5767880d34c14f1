using System;
using System.Runtime.InteropServices;

namespace RT_SupplierManager
{
    /// <summary>
    /// The supplier manager.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISupplierManager
    {
    }
}
