/*
 * Platform-invoke declarations from psapi.dll that list a process's loaded modules and read their
 * file names and address ranges.
 */
using System.Runtime.InteropServices;
using System.Text;

namespace Melnotro.Performance.WinAPI;

/// <summary>
/// psapi.dll functions that list a process's modules and name them.
/// </summary>
public static class Psapi
{
    /// <summary>
    /// lphModule is a buffer of cb bytes. When lpcbNeeded exceeds cb, the list was cut short and
    /// the call is repeated with a larger buffer.
    /// </summary>
    [DllImport("psapi.dll", SetLastError = true)]
    public static extern bool EnumProcessModulesEx(IntPtr hProcess, IntPtr lphModule, uint cb, out uint lpcbNeeded, ListModules dwFilterFlag);

    [DllImport("psapi.dll", SetLastError = true)]
    public static extern bool GetModuleInformation(IntPtr hProcess, IntPtr hModule, out MODULE_INFO lpmodinfo, uint cb);

    /// <summary>
    /// nSize counts characters; the return value is the number copied, 0 on failure.
    /// </summary>
    [DllImport("psapi.dll", CharSet = CharSet.Unicode, SetLastError = true)]
    public static extern uint GetModuleFileNameExW(IntPtr hProcess, IntPtr hModule, StringBuilder lpBaseName, uint nSize);

    [DllImport("psapi.dll", CharSet = CharSet.Unicode, SetLastError = true)]
    public static extern uint GetMappedFileNameW(IntPtr hProcess, IntPtr lpv, StringBuilder lpFilename, uint nSize);
}
