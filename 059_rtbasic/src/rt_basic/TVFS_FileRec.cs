/*
 * Packed file record: a handle, an int mode and a fixed-length name buffer.
 */
using System;
using System.Runtime.InteropServices;

namespace rt_basic
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct TVFS_FileRec
    {
        public IntPtr Handle;
        public int Mode;
        /// <summary>
        /// Marshaled inline as 1024 characters, not as a pointer.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1024)]
        public char[] Name;
    }
}
