/*
 * Wraps GetProcAddress so callers can resolve a named export in a loaded module and receive it as
 * a typed managed delegate, or a default value when the export does not exist.
 */
using System;
using System.Runtime.InteropServices;

namespace Melnotro.CrashReport.Imports
{
    class Kernel32Dll
    {
        /// <summary>
        /// Without a CharSet, the name is marshalled as an ANSI string, which matches
        /// GetProcAddress's narrow-string parameter.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "GetProcAddress", SetLastError = true)]
        public static extern IntPtr GetProcedureAddress(IntPtr moduleHandle, string name);

        public static T? GetProcedureDelegate<T>(IntPtr moduleHandle, string name)
        {
            var functionPointer = GetProcedureAddress(moduleHandle, name);
            if (functionPointer != IntPtr.Zero)
            {
                return Marshal.GetDelegateForFunctionPointer<T>(functionPointer);
            }

            // A zero pointer means the export was not found; callers then receive null for a
            // delegate type.
            return default;
        }
    }
}
