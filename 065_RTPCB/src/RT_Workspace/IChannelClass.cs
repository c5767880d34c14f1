using System;
using System.Runtime.InteropServices;
using rt_basic;

namespace RT_Workspace
{
    /// <summary>
    /// Host interface IChannelClass: a channel class of the design.
    /// </summary>
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IChannelClass : IObjectClass
    {
    }
}
