using System;
using System.Runtime.InteropServices;
using rt_basic;
using Rt_Util;
namespace RT_Workspace
{
    /// <summary>
    /// Host interface ISignal. No file of the tree calls a member on it.
    /// </summary>
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISignal
    {
    }
}
