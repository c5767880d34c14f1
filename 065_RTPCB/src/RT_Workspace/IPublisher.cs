using System;
using System.Runtime.InteropServices;
using rt_basic;
using DelphiObjects_Interfaces;
namespace RT_Workspace
{
    /// <summary>
    /// Host interface IPublisher. No file of the tree calls a member on it.
    /// </summary>
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPublisher
    {
    }
}
