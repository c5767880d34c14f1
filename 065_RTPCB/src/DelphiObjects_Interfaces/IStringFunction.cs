using System;
using System.Runtime.InteropServices;
using rt_basic;

namespace DelphiObjects_Interfaces
{
    /// <summary>
    /// Host interface IStringFunction. No file of the tree calls a member on it.
    /// </summary>
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IStringFunction
    {
    }
}
