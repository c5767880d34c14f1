using System;
using System.Runtime.InteropServices;

namespace RT_ExceptionHandlingInterfaces
{
    /// <summary>
    /// One entry of IStackWalkerParameterList.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IStackWalkerParameter
    {
    }
}
