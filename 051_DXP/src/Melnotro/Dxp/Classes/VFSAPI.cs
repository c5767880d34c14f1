/*
 * Binds managed calls to functions the host executable exports, resolving each one by name on
 * first use. Export builds the name from "VFSAPI_" plus the calling method's name and asks the
 * main module for a delegate of the matching type. It keeps that delegate in the method's own
 * static field, and later calls reuse it. Strings cross as BSTRs that the marshaler allocates and
 * frees. Boolean parameters and results use default delegate marshaling, which is a four-byte
 * Win32 BOOL.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using Melnotro.Dxp.Interfaces;

namespace Melnotro.Dxp.Classes
{
    /// <summary>
    /// The host's virtual file system (plain paths and paths inside archives), called through the
    /// host executable's exports "VFSAPI_&lt;name&gt;" (stdcall, BSTR strings, as
    /// SimModel's VfsImports). Each export is looked up on its first call; a missing one throws
    /// EntryPointNotFoundException then. VFS_IOResult reads and clears the last I/O error.
    /// </summary>
    public static class VFSAPI
    {
        /// <summary>
        /// Each delegate's signature and calling convention must match its export exactly, because
        /// nothing checks them when the export is looked up.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        private delegate int IOResultDelegate();
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        private delegate bool PathDelegate([MarshalAs(UnmanagedType.BStr)] string path);
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        private delegate bool TwoPathsDelegate([MarshalAs(UnmanagedType.BStr)] string path1, [MarshalAs(UnmanagedType.BStr)] string path2);
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        private delegate bool DeleteFileDelegate([MarshalAs(UnmanagedType.BStr)] string path, bool toRecycleBin);
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        private delegate bool CopyToVfsDelegate([MarshalAs(UnmanagedType.BStr)] string source, [MarshalAs(UnmanagedType.BStr)] string destination, [MarshalAs(UnmanagedType.BStr)] string options);
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        private delegate string PathToPathDelegate([MarshalAs(UnmanagedType.BStr)] string path);
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        private delegate string TwoPathsToPathDelegate([MarshalAs(UnmanagedType.BStr)] string path1, [MarshalAs(UnmanagedType.BStr)] string path2);
        /// <summary>
        /// Each ref string is marshalled both ways: the caller's value goes in, and the host's
        /// value comes back in the same variable.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        private delegate void ProcessPathDelegate([MarshalAs(UnmanagedType.BStr)] string path, [MarshalAs(UnmanagedType.BStr)] ref string archive, [MarshalAs(UnmanagedType.BStr)] ref string directory, [MarshalAs(UnmanagedType.BStr)] ref string file);

        /// <summary>
        /// Resolves the export once and caches it in the field passed by ref. Because the name
        /// comes from nameof, renaming a public wrapper changes which export it looks up; for
        /// example, VFS_FileExists resolves "VFSAPI_VFS_FileExists". A failed lookup throws and
        /// leaves the cache null, so the next call tries again. Two threads making a first call at
        /// once may both resolve it, and each stores a delegate to the same export.
        /// </summary>
        private static T Export<T>(ref T cache, string name) where T : class
        {
            if (cache == null)
            {
                cache = Process.GetCurrentProcess().MainModule.GetProcedureDelegate<T>("VFSAPI_" + name)
                    ?? throw new EntryPointNotFoundException("VFSAPI_" + name);
            }
            return cache;
        }

        /// <summary>
        /// One cache per export, null until its first call. Exports with the same signature share a
        /// delegate type but never share a field.
        /// </summary>
        private static IOResultDelegate ioResult;
        private static PathDelegate fileExists, directoryExists, createDir;
        private static TwoPathsDelegate copyFile, copyVfsFileToFile;
        private static DeleteFileDelegate deleteFile;
        private static CopyToVfsDelegate copyFileToVfsFile;
        private static PathToPathDelegate extractFilePath;
        private static TwoPathsToPathDelegate expandRelativePath, extractRelativePath, changeFileExt;
        private static ProcessPathDelegate processPath;

        public static int VFS_IOResult() => Export(ref ioResult, nameof(VFS_IOResult))();

        public static bool VFS_FileExists(string path) => Export(ref fileExists, nameof(VFS_FileExists))(path);

        public static bool VFS_DirectoryExists(string path) => Export(ref directoryExists, nameof(VFS_DirectoryExists))(path);

        public static bool VFS_CreateDir(string path) => Export(ref createDir, nameof(VFS_CreateDir))(path);

        public static bool VFS_CopyFile(string source, string destination) => Export(ref copyFile, nameof(VFS_CopyFile))(source, destination);

        public static bool VFS_DeleteFile(string path, bool toRecycleBin) => Export(ref deleteFile, nameof(VFS_DeleteFile))(path, toRecycleBin);

        /// <summary>
        /// The full path of relativePath taken from basePath's folder.
        /// </summary>
        public static string VFS_ExpandRelativePath(string basePath, string relativePath) => Export(ref expandRelativePath, nameof(VFS_ExpandRelativePath))(basePath, relativePath);

        /// <summary>
        /// The path of destinationPath relative to basePath's folder.
        /// </summary>
        public static string VFS_ExtractRelativePath(string basePath, string destinationPath) => Export(ref extractRelativePath, nameof(VFS_ExtractRelativePath))(basePath, destinationPath);

        public static string VFS_ExtractFilePath(string path) => Export(ref extractFilePath, nameof(VFS_ExtractFilePath))(path);

        /// <summary>
        /// Both arguments are passed to the host unchanged; the form the extension must take is up
        /// to the host.
        /// </summary>
        public static string VFS_ChangeFileExt(string path, string extension) => Export(ref changeFileExt, nameof(VFS_ChangeFileExt))(path, extension);

        /// <summary>
        /// Splits a VFS path into its archive, directory and file parts.
        /// </summary>
        public static void VFS_ProcessPath(string path, ref string archive, ref string directory, ref string file) => Export(ref processPath, nameof(VFS_ProcessPath))(path, ref archive, ref directory, ref file);

        /// <summary>
        /// These two names carry no VFS_ prefix after "VFSAPI_", so they resolve
        /// "VFSAPI_CopyFileToVFSFile" and "VFSAPI_CopyVFSFileToFile". The options string is passed
        /// as given.
        /// </summary>
        public static bool CopyFileToVFSFile(string source, string destination, string options) => Export(ref copyFileToVfsFile, nameof(CopyFileToVFSFile))(source, destination, options);

        public static bool CopyVFSFileToFile(string source, string destination) => Export(ref copyVfsFileToFile, nameof(CopyVFSFileToFile))(source, destination);
    }
}
