using System;
using System.Runtime.InteropServices;

namespace RT_CommonInterfaces
{
    /// <summary>
    /// Tells a long run (a filter's search of the documents) whether the user has interrupted it.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IInterruptor
    {
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetInterrupted();
    }
}
