using System;
using System.Runtime.InteropServices;
using rt_basic;

namespace RT_Workspace
{
    /// <summary>
    /// Host interface IEntityPort: an entity port of the signal manager.
    /// </summary>
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IEntityPort : IDMObject
    {
    }
}
