using System;
using System.Runtime.InteropServices;

namespace RT_ProjectDialogs
{
    /// <summary>
    /// One entry of IVcsMigrationItemList.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IVcsMigrationItem
    {
    }
}
