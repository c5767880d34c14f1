/*
 * Looks up a stdcall file-existence function exported by the process's main module once, at type
 * initialization. FileExists then calls that function for each path.
 */
using System.Runtime.InteropServices;
using Melnotro.Dxp.Interfaces;

namespace Melnotro.Edp.Search.Common.X2.SimModelSupport
{
    public static class VfsImports
    {
        /// <summary>
        /// The path is marshaled as a BSTR, and the bool return uses the default four-byte Win32
        /// BOOL marshaling.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        private delegate bool FileExistsDelegate([MarshalAs(UnmanagedType.BStr)] string path);

        private static readonly ExternalMethod<FileExistsDelegate> FileExistsMethod;

        /// <summary>
        /// Any exception from this lookup surfaces as a TypeInitializationException on the first
        /// use of VfsImports.
        /// </summary>
        static VfsImports()
        {
            FileExistsMethod = System.Diagnostics.Process.GetCurrentProcess().MainModule.GetProcedure<FileExistsDelegate>("VFSAPI_VFS_FileExists");
        }

        public static bool FileExists(string path)
        {
            return FileExistsMethod.Method(path);
        }
    }
}
