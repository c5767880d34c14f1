using System;
using System.Runtime.InteropServices;

namespace rt_basic
{
    /// <summary>
    /// Work handed from another thread to the main thread: run it there, then signal the waiting
    /// source thread.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IThreadSynchronize
    {
        void RunSynchronized();
        void AfterRunSynchronized();
        IntPtr GetSignalHandle();
        uint GetSourceThreadID();
    }
}
