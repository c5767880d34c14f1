using System;
using System.Runtime.InteropServices;

namespace Rt_SystemDesign.Interfaces
{
    /// <summary>
    /// The system design server module.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISystemDesignServerModule
    {
    }
}
