using System;
using System.Runtime.InteropServices;
using rt_basic;

namespace RT_Workspace
{
    /// <summary>
    /// Host interface IInstance: an instance (kind) of the signal manager.
    /// </summary>
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IInstance : IDMObject
    {
    }
}
