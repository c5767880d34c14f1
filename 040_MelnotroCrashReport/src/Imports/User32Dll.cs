/*
 * Declares the user32 GetGuiResources import and its two flag values, which select whether the GDI
 * or the USER object count is reported for a process handle.
 */
using System;
using System.Runtime.InteropServices;

// ReSharper disable InconsistentNaming

namespace Melnotro.CrashReport.Imports
{
    class User32Dll
    {
        public const string DllName = "user32.dll";

        public const int GR_GDIOBJECTS = 0;
        public const int GR_USEROBJECTS = 1;

        [DllImport(DllName, SetLastError = false, CallingConvention = CallingConvention.StdCall)]
        public static extern int GetGuiResources(IntPtr hProcess, uint uiFlags);
    }
}
