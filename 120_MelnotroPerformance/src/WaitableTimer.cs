/*
 * WaitHandle over a kernel waitable timer that Set arms for a single shot and Cancel disarms.
 */
using Melnotro.Performance.WinAPI;
using Microsoft.Win32.SafeHandles;
using System.ComponentModel;
using System.Threading;

namespace Melnotro.Performance;

public sealed class WaitableTimer : WaitHandle
{
    public WaitableTimer(bool manualReset = true, string? timerName = null)
    {
        SafeWaitHandle = Kernel32.CreateWaitableTimer(IntPtr.Zero, manualReset, timerName);
    }

    public void Set(int timeMs)
    {
        // A negative due time means relative time in 100 ns units, so 100 ms becomes -1,000,000.
        // Period 0 means the timer fires once.
        var dueTime = -timeMs * 10000L;
        if (!Kernel32.SetWaitableTimer(SafeWaitHandle, ref dueTime, 0, IntPtr.Zero, IntPtr.Zero, false))
        {
            throw new Win32Exception();
        }
    }

    public void Cancel()
    {
        if (!Kernel32.CancelWaitableTimer(SafeWaitHandle))
        {
            throw new Win32Exception();
        }
    }
}
