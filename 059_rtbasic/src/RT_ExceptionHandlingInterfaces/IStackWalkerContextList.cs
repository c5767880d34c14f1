using System;
using System.Runtime.InteropServices;

namespace RT_ExceptionHandlingInterfaces
{
    /// <summary>
    /// Thread contexts (pointers to CONTEXT records the host captured) for IStackWalker.GetThreadCallstacks;
    /// made by IStackWalker.CreateContextList. The records stay the caller's.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IStackWalkerContextList
    {
        void AddContext([In] IntPtr argContext);
        IntPtr GetContext([In] int argIndex);
        int GetCount();
    }
}
