/*
 * Platform-invoke declarations for dbghelp.dll's symbol handler and stack walker, plus the
 * callback delegate types that StackWalk64 and symbol registration call into. A process handle is
 * initialized with SymInitialize before the other symbol calls use it, and SymCleanup releases
 * that state.
 */
using System.Runtime.InteropServices;

namespace Melnotro.Performance.WinAPI;

/// <summary>
/// dbghelp.dll functions of the symbol handler and the stack walk.
/// </summary>
public static class DbgHelp
{
    /// <summary>
    /// StdCall matches the native callback convention. A delegate handed to native code must be
    /// kept referenced by the caller for as long as native code may call it, or the garbage
    /// collector can reclaim it.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.StdCall)]
    public delegate bool SymbolRegisteredCallbackDelegate(IntPtr hProcess, uint actionCode, IntPtr callbackData, IntPtr userContext);

    [UnmanagedFunctionPointer(CallingConvention.StdCall)]
    public delegate bool ReadProcessMemoryRoutine64(IntPtr hProcess, ulong lpBaseAddress, IntPtr lpBuffer, uint nSize, out uint lpNumberOfBytesRead);

    [UnmanagedFunctionPointer(CallingConvention.StdCall)]
    public delegate IntPtr FunctionTableAccessRoutine64(IntPtr hProcess, ulong addrBase);

    [UnmanagedFunctionPointer(CallingConvention.StdCall)]
    public delegate ulong GetModuleBaseRoutine64(IntPtr hProcess, ulong address);

    [UnmanagedFunctionPointer(CallingConvention.StdCall)]
    public delegate ulong TranslateAddressRoutine64(IntPtr hProcess, IntPtr hThread, IntPtr lpaddr);

    /// <summary>
    /// SetLastError lets Marshal.GetLastWin32Error read the failure code after a false return.
    /// </summary>
    [DllImport("dbghelp.dll", CharSet = CharSet.Unicode, SetLastError = true)]
    public static extern bool SymSetSearchPathW(IntPtr hProcess, string searchPath);

    [DllImport("dbghelp.dll", SetLastError = true)]
    public static extern bool SymCleanup(IntPtr hProcess);

    [DllImport("dbghelp.dll")]
    public static extern uint SymGetOptions();

    /// <summary>
    /// Returns the options in force after the change, so callers usually OR new flags into
    /// SymGetOptions' value first.
    /// </summary>
    [DllImport("dbghelp.dll")]
    public static extern uint SymSetOptions(uint symOptions);

    /// <summary>
    /// With fInvadeProcess true, symbols are loaded for every module already in the process; with
    /// false, modules are loaded one by one through SymLoadModuleExW.
    /// </summary>
    [DllImport("dbghelp.dll", CharSet = CharSet.Ansi, SetLastError = true)]
    public static extern bool SymInitialize(IntPtr hProcess, string userSearchPath, bool fInvadeProcess);

    [DllImport("dbghelp.dll", SetLastError = true)]
    public static extern bool SymRegisterCallbackW64(IntPtr hProcess, SymbolRegisteredCallbackDelegate callbackFunction, IntPtr userContext);

    /// <summary>
    /// Returns the module's base address on success and 0 on failure.
    /// </summary>
    [DllImport("dbghelp.dll", CharSet = CharSet.Unicode, SetLastError = true)]
    public static extern ulong SymLoadModuleExW(IntPtr hProcess, IntPtr hFile, string imageName, string moduleName, ulong baseOfDll, uint dllSize, IntPtr data, uint flags);

    [DllImport("dbghelp.dll", SetLastError = true)]
    public static extern ulong SymGetModuleBase64(IntPtr hProcess, ulong qwAddr);

    [DllImport("dbghelp.dll", SetLastError = true)]
    public static extern IntPtr SymFunctionTableAccess64(IntPtr hProcess, ulong addrBase);

    [DllImport("dbghelp.dll", SetLastError = true)]
    public static extern bool SymGetSymFromAddr64(IntPtr hProcess, ulong qwAddr, ulong pdwDisplacement, IntPtr symbol);

    /// <summary>
    /// stackFrame and contextRecord point to caller-owned unmanaged buffers that hold a
    /// STACKFRAME64 and the thread's CONTEXT. Each call advances one frame and updates both
    /// buffers, and it returns false when no frame remains. A null routine makes dbghelp use its
    /// default.
    /// </summary>
    [DllImport("dbghelp.dll", SetLastError = true)]
    public static extern bool StackWalk64(
        uint machineType,
        IntPtr hProcess,
        IntPtr hThread,
        IntPtr stackFrame,
        IntPtr contextRecord,
        ReadProcessMemoryRoutine64 readMemoryRoutine,
        FunctionTableAccessRoutine64 functionTableAccessRoutine,
        GetModuleBaseRoutine64 getModuleBaseRoutine,
        TranslateAddressRoutine64 translateAddress);
}
