using System.Runtime.InteropServices;

namespace Melnotro.Performance.WinAPI;

/// <summary>
/// ntdll.dll functions that read another process's memory and its dynamic function tables.
/// </summary>
public static class NtDll
{
    /// <summary>
    /// The OutOfProcessFunctionTableCallback exported by the dll a dynamic function table names.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.StdCall)]
    public delegate NtStatus OutOfProcessFunctionTableCallbackDelegate(IntPtr process, IntPtr tableAddress, out uint entries, out IntPtr functions);

    [DllImport("ntdll.dll")]
    public static extern IntPtr RtlGetFunctionTableListHead();

    [DllImport("ntdll.dll")]
    public static extern NtStatus NtReadVirtualMemory(IntPtr processHandle, IntPtr baseAddress, IntPtr buffer, uint numberOfBytesToRead, ref uint numberOfBytesRead);
}
