using System;
using System.Runtime.InteropServices;

namespace Rt_EDMS
{
    /// <summary>
    /// A parameter list of the EDMS; no caller names a member (a component item's parameters are
    /// Rt_ComponentLibrary.IParameterList).
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IParameterList
    {
    }
}
