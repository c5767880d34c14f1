/*
 * Declares Kernel32 functions for global atoms and for loading and freeing modules, plus a helper
 * that turns an exported function into a callable delegate.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Melnotro.Dxp.Classes;
using Rt_EDMS;

namespace Melnotro.WorkspaceManager.Core
{
    public static class WindowsApi
    {
        [DllImport("Kernel32.dll", EntryPoint = "DeleteAtom")]
        public extern static UInt16 DeleteAtom(UInt16 atom);

        [DllImport("Kernel32.dll", EntryPoint = "GlobalAddAtom")]
        public extern static UInt16 GlobalAddAtom(String name);

        [DllImport("Kernel32.dll", EntryPoint = "GetModuleHandle")]
        public extern static IntPtr GetModuleHandle(String libFilePath);

        /// <summary>
        /// SetLastError lets Marshal.GetLastWin32Error report why LoadLibrary or FreeLibrary
        /// failed.
        /// </summary>
        [DllImport("Kernel32.dll", EntryPoint = "LoadLibrary", SetLastError = true)]
        public extern static IntPtr LoadLibrary(String libFilePath);

        [DllImport("kernel32.dll", SetLastError = true)]
        public extern static bool FreeLibrary(IntPtr libHandle);

        [DllImport("kernel32.dll")]
        public extern static IntPtr GetProcAddress(IntPtr libHandle, String procName);

        /// <summary>
        /// dllPtr is a module handle such as LoadLibrary or GetModuleHandle returns. T must be a
        /// delegate type matching the export's signature, and a missing export throws instead of
        /// returning null.
        /// </summary>
        public static T GetFunctionByName<T>(IntPtr dllPtr, String funcName)
        {
            IntPtr lFuncPtr = GetProcAddress(dllPtr, funcName);

            if (lFuncPtr == IntPtr.Zero)
            {
                throw new Exception("Function " + funcName + " not found");
            }

            return Marshal.GetDelegateForFunctionPointer<T>(lFuncPtr);
        }
    }
}
