/*
 * Platform-invoke declarations for kernel32 and shell32 functions, plus GetProcedureDelegate,
 * which resolves an export by name and wraps it as a callable delegate. ProcessModuleExtensions
 * uses that method to bind native exports and relies on it to return null rather than throw when a
 * name is absent.
 */
using System;
using System.Runtime.InteropServices;
// ReSharper disable InconsistentNaming

namespace Melnotro.Dxp.Interfaces
{
    public class WindowsApi
    {
        [DllImport("kernel32.dll", EntryPoint = "DeleteAtom")]
        public static extern ushort DeleteAtom(ushort atom);

        [DllImport("kernel32.dll", EntryPoint = "GlobalAddAtom")]
        public static extern ushort GlobalAddAtom(string name);

        [DllImport("kernel32.dll", EntryPoint = "GetModuleHandle")]
        public static extern nint GetModuleHandle(string libFilePath);

        [DllImport("kernel32.dll", SetLastError = true)]
        public static extern nint LoadLibrary(string libFilePath);

        [DllImport("kernel32.dll", SetLastError = true)]
        public static extern bool FreeLibrary(nint libHandle);

        /// <summary>
        /// GetProcAddress returns zero when the module has no export of that name. The name is
        /// marshalled as ANSI, the default here, which is the only form this function accepts.
        /// </summary>
        [DllImport("kernel32.dll", SetLastError = true)]
        public static extern nint GetProcAddress(nint libHandle, string procName);

        [DllImport("shell32.dll", CharSet = CharSet.Auto, SetLastError = false)]
        public static extern int SHFileOperation(ref SHFILEOPSTRUCT FileOp);

        /// <summary>
        /// The layout must match the native structure field by field. CharSet.Auto makes the
        /// strings Unicode on Windows, matching the wide SHFileOperation that the Auto import binds
        /// to. pFrom and pTo must each end with an extra null character, because the API reads them
        /// as null-separated lists.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        public struct SHFILEOPSTRUCT
        {
            public nint hwnd;

            [MarshalAs(UnmanagedType.U4)]
            public FileOperationType wFunc;
            public string pFrom;
            public string pTo;
            public FileOperationFlags fFlags;

            /// <summary>
            /// The shell writes this field on return, through the ref parameter.
            /// </summary>
            [MarshalAs(UnmanagedType.Bool)]
            public readonly bool fAnyOperationsAborted;
            public readonly nint hNameMappings;
            public readonly string lpszProgressTitle;
        }

        /// <summary>
        /// Backed by ushort to match the 16-bit native flags field.
        /// </summary>
        [Flags]
        public enum FileOperationFlags : ushort
        {
            FOF_SILENT = 0x0004,
            FOF_NOCONFIRMATION = 0x0010,
            FOF_ALLOWUNDO = 0x0040,
            FOF_SIMPLEPROGRESS = 0x0100,
            FOF_NOERRORUI = 0x0400,
            FOF_WANTNUKEWARNING = 0x4000,
        }

        public enum FileOperationType : uint
        {
            FO_MOVE = 0x0001,
            FO_COPY = 0x0002,
            FO_DELETE = 0x0003,
            FO_RENAME = 0x0004,
        }

        public static T GetProcedureDelegate<T>(nint moduleHandle, string name)
        {
            nint ptr = WindowsApi.GetProcAddress(moduleHandle, name);
            if (ptr != IntPtr.Zero)
                return Marshal.GetDelegateForFunctionPointer<T>(ptr);
            // default is null for delegate types, which ExternalMethod.Exists then reports as a
            // missing export.
            return default;
        }
    }
}
