using System;
using System.Runtime.InteropServices;

namespace RT_ExceptionHandlingInterfaces
{
    /// <summary>
    /// Walks the call stack; made by IExceptionHandlingFactory.CreateStackWalker.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IStackWalker
    {
    }
}
