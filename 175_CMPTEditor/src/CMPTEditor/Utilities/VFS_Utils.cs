/*
 * Reads a file's modification value through a native export of the host process rather than the
 * .NET file API. The export is looked up by name in the current process's main module and bound to
 * a managed delegate. It is then called with a struct that it fills in.
 */
using System;
using System.Runtime.InteropServices;

namespace CMPTEditor.Utilities
{
    public static class VFS_Utils
    {

        /// <summary>
        /// Uses StdCall with Unicode strings; the attributes struct is passed by reference so the
        /// native side writes into it.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        delegate void VFSAPI_VFS_GetFileAttributesByNameNew(string argFileName, ref TVFS_FileAttributes argAtributes);

        [DllImport("kernel32.dll")]
        private static extern IntPtr LoadLibrary([MarshalAs(UnmanagedType.LPStr)]string libFileName);

        [DllImport("kernel32.dll")]
        private static extern IntPtr GetProcAddress(IntPtr module, [MarshalAs(UnmanagedType.LPStr)]string procName);

        [DllImport("kernel32.dll")]
        private static extern bool FreeLibrary(IntPtr module);

        public static double GetFileModifiedDateTame(string argFileName)
        {
            var module = System.Diagnostics.Process.GetCurrentProcess().MainModule;

            var Handle = module.BaseAddress;
            var LibName = System.IO.Path.GetFileName(module.ModuleName);

            try
            {
                var ProcName = "VFSAPI_VFS_GetFileAttributesByName";
                var address = GetProcAddress(Handle, ProcName);

                // A missing export throws, naming both the function and the main module's file
                // name.
                if (address == IntPtr.Zero)
                {
                    throw new Exception($"Can't find function \"{ProcName}\" in library \"{LibName}\"");
                }

                var method = (VFSAPI_VFS_GetFileAttributesByNameNew)Marshal.GetDelegateForFunctionPointer(
                    address, typeof(VFSAPI_VFS_GetFileAttributesByNameNew));

                TVFS_FileAttributes retval = new TVFS_FileAttributes();
                method(argFileName, ref retval);

                // Returns the raw double from the struct's Modified field, unconverted.
                return retval.Modified;
            }
            finally
            {
                FreeLibrary(Handle);
            }
        }
    }
}
