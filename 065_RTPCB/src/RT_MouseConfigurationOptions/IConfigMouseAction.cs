using System;
using System.Runtime.InteropServices;
using rt_basic;
using RT_ClientServerInterface;
namespace RT_MouseConfigurationOptions
{
    /// <summary>
    /// Host interface IConfigMouseAction. No file of the tree calls a member on it.
    /// </summary>
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IConfigMouseAction
    {
    }
}
