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
    }
}
