using System;
using System.Runtime.InteropServices;
using rt_basic;
using RT_Workspace;
namespace Changes.Interfaces
{
    /// <summary>
    /// Host interface IChangeManager2. No file of the tree calls a member on it.
    /// </summary>
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IChangeManager2
    {
    }
}
