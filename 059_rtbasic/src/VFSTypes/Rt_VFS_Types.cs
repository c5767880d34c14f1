/*
 * Lays out virtual file system records byte for byte for native code: file attributes, an
 * open-file record with a fixed name buffer, and a search record that embeds the attributes.
 */
using System;
using System.Runtime.InteropServices;

namespace VFSTypes 
{
    /// <summary>
    /// Pack = 1 puts fields back to back with no padding, so each field starts right after the
    /// previous one. The native declaration must use the same packing.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
    public struct TVFS_FileAttributes
    {
        public int ID;
        public int ParentID;
        [MarshalAs(UnmanagedType.BStr)]
        public string Name;
        public int Attributes;
        public int Size;
        [MarshalAs(UnmanagedType.BStr)]
        public string Description;
        [MarshalAs(UnmanagedType.BStr)]
        public string Comments;
        [MarshalAs(UnmanagedType.BStr)]
        public string EditorName;
        public double Created;
        public double Modified;
        public double Accessed;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)] 
        public string[] TextFields; 
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)] 
        public double[] NumberFields; 
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
    public struct TVFS_FileRec
    {
        public IntPtr Handle;
        public int Mode;
        /// <summary>
        /// Under CharSet.Ansi each char marshals as one byte, so Name is a fixed 4096-byte buffer
        /// stored inline in the record.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4096)]
        public char[] Name;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
    public struct TVFS_SearchRec
    {
        public IntPtr FindHandle;
        [MarshalAs(UnmanagedType.Interface)]
        public object Internal;
        /// <summary>
        /// Attrs is embedded inline rather than by pointer, so this record's size includes the
        /// whole attribute struct.
        /// </summary>
        public TVFS_FileAttributes Attrs;
    }
}
