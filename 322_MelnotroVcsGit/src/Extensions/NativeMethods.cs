/*
 * Win32 interop declarations for reading shell file information and for releasing the icon handle
 * it can return.
 */
using System;
using System.Runtime.InteropServices;

namespace Melnotro.Vcs.Git.Extensions;

public static class NativeMethods
{
    /// <summary>
    /// Buffer length in characters for the marshalled display name.
    /// </summary>
    private const int MaxPath = 260;

    [DllImport("Shell32.dll")]
    public static extern IntPtr SHGetFileInfo(string pszPath, uint dwFileAttributes, ref Shfileinfo psfi,
        uint cbFileInfo, uint uFlags);

    [DllImport("User32.dll")]
    public static extern int DestroyIcon(IntPtr hIcon);

    /// <summary>
    /// Managed mirror of the native SHFILEINFO record, so field order and fixed string sizes must
    /// match the native layout.
    /// </summary>
    public struct Shfileinfo
    {
        private const int Namesize = 80;
        /// <summary>
        /// The only public field, and the icon handle that DestroyIcon releases.
        /// </summary>
        public readonly IntPtr hIcon;
        private readonly int iIcon;
        private readonly uint dwAttributes;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = MaxPath)]
        private readonly string szDisplayName;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = Namesize)]
        private readonly string szTypeName;
    }
}
