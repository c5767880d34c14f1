/*
 * Platform invoke declarations for kernel32, Shell32 and User32 calls and for the TextCompare
 * export of TextDiff.dll. Also declares a stdcall function-pointer type that yields a VCS provider
 * through an out parameter.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using RT_VcsInterfaces;

namespace Melnotro.VersionControl.DomainServices
{
    public static class NativeMethods
    {
        [DllImport("kernel32.dll", CharSet = CharSet.Auto)]
        public static extern IntPtr GetModuleHandle(string lpModuleName);

        [DllImport("kernel32.dll")]
        public static extern bool FreeLibrary(IntPtr hModule);

        private const int MaxPath = 260;

        /// <summary>
        /// Mirrors the Win32 SHFILEINFO layout, with the display name fixed at 260 characters and
        /// the type name at 80. The Auto charset makes the string width match the called function.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        public struct Shfileinfo
        {
            private const int Namesize = 80;
            public readonly IntPtr hIcon;
            private readonly int iIcon;
            private readonly uint dwAttributes;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = MaxPath)]
            private readonly string szDisplayName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = Namesize)]
            private readonly string szTypeName;
        };

        /// <summary>
        /// An icon handle returned in hIcon must be released with DestroyIcon.
        /// </summary>
        [DllImport("Shell32.dll")]
        public static extern IntPtr SHGetFileInfo(string pszPath,
        uint dwFileAttributes,
        ref Shfileinfo psfi,
        uint cbFileInfo,
        uint uFlags);

        [DllImport("User32.dll")]
        public static extern int DestroyIcon(IntPtr hIcon);

        [DllImport("TextDiff.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern void TextCompare([MarshalAs(UnmanagedType.Interface)] RT_ClientServerInterface.IClient client,
            [MarshalAs(UnmanagedType.BStr)] String fileName1, [MarshalAs(UnmanagedType.BStr)] String fileName2);

        /// <summary>
        /// Delegate type for a native factory called through a function pointer; it returns an
        /// integer and hands back the provider as a COM interface.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        public delegate Int32 ProviderFactory([MarshalAs(UnmanagedType.Interface)] out IVcsProvider provider);

    }
}
