/*
 * Platform-invoke declarations from kernel32.dll for waitable timers, system and WOW64
 * information, consoles, suspending threads and reading their context, and loading libraries at
 * run time.
 */
using System.Runtime.InteropServices;
using Microsoft.Win32.SafeHandles;

namespace Melnotro.Performance.WinAPI;

/// <summary>
/// kernel32.dll functions used by the performance helpers and the stack walker.
/// </summary>
public static class Kernel32
{
    /// <summary>
    /// The SafeWaitHandle closes the timer when disposed, and it is invalid when creation fails.
    /// </summary>
    [DllImport("kernel32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
    public static extern SafeWaitHandle CreateWaitableTimer(IntPtr lpTimerAttributes, bool bManualReset, string? lpTimerName);

    /// <summary>
    /// A negative pDueTime is relative, in 100-nanosecond units, and a positive one is absolute.
    /// For example, -10000000 fires after one second. An lPeriod of 0 fires once; otherwise it
    /// repeats every lPeriod milliseconds.
    /// </summary>
    [DllImport("kernel32.dll", SetLastError = true)]
    public static extern bool SetWaitableTimer(SafeWaitHandle hTimer, ref long pDueTime, int lPeriod, IntPtr pfnCompletionRoutine, IntPtr lpArgToCompletionRoutine, bool fResume);

    [DllImport("kernel32.dll", SetLastError = true)]
    public static extern bool CancelWaitableTimer(SafeWaitHandle hTimer);

    [DllImport("kernel32.dll")]
    public static extern void GetNativeSystemInfo(out SYSTEM_INFO lpSystemInfo);

    /// <summary>
    /// wow64Process becomes true only for a 32-bit process running on 64-bit Windows.
    /// </summary>
    [DllImport("kernel32.dll", SetLastError = true)]
    public static extern bool IsWow64Process(IntPtr hProcess, ref bool wow64Process);

    [DllImport("kernel32.dll", SetLastError = true)]
    public static extern int AttachConsole(uint dwProcessId);

    [DllImport("kernel32.dll", SetLastError = true)]
    public static extern bool AllocConsole();

    /// <summary>
    /// Returns IntPtr.Zero on failure. The raw handle is not closed for the caller and must be
    /// passed to CloseHandle.
    /// </summary>
    [DllImport("kernel32.dll", SetLastError = true)]
    public static extern IntPtr OpenThread(ThreadAccess dwDesiredAccess, bool bInheritHandle, uint dwThreadId);

    /// <summary>
    /// Returns the previous suspend count, or uint.MaxValue on failure. Suspensions nest, so each
    /// needs its own ResumeThread.
    /// </summary>
    [DllImport("kernel32.dll", SetLastError = true)]
    public static extern uint SuspendThread(IntPtr hThread);

    [DllImport("kernel32.dll", SetLastError = true)]
    public static extern uint ResumeThread(IntPtr hThread);

    [DllImport("kernel32.dll", SetLastError = true)]
    public static extern bool CloseHandle(IntPtr hObject);

    /// <summary>
    /// lpContext points to a caller-allocated, suitably aligned CONTEXT whose ContextFlags say
    /// which registers to fill. The thread is normally suspended first, so the registers stay
    /// consistent.
    /// </summary>
    [DllImport("kernel32.dll", SetLastError = true)]
    public static extern bool GetThreadContext(IntPtr hThread, IntPtr lpContext);

    [DllImport("kernel32.dll")]
    public static extern uint GetLastError();

    [DllImport("kernel32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
    public static extern IntPtr LoadLibrary(string lpFileName);

    /// <summary>
    /// Ansi because exported names exist only as narrow strings.
    /// </summary>
    [DllImport("kernel32.dll", CharSet = CharSet.Ansi, SetLastError = true)]
    public static extern IntPtr GetProcAddress(IntPtr hModule, string procName);

    [DllImport("kernel32.dll", SetLastError = true)]
    public static extern bool FreeLibrary(IntPtr hModule);
}
