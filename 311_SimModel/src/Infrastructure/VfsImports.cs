/*
 * Exposes two virtual file system checks that are exported by the host process's main executable.
 * The static constructor looks up both exports by name once, when the class is first used, and
 * each public method calls its export directly.
 */
using Melnotro.Dxp.Interfaces;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace SimModel.Infrastructure;

public static class VfsImports
{
    /// <summary>
    /// Matches a standard-call export that takes the path as a BSTR and returns a bool.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.StdCall)]
    private delegate bool FileExistsDelegate([MarshalAs(UnmanagedType.BStr)] string path);

    [UnmanagedFunctionPointer(CallingConvention.StdCall)]
    private delegate bool IsVfsFileNameDelegate([MarshalAs(UnmanagedType.BStr)] string filename);

    private static readonly ExternalMethod<FileExistsDelegate> FileExistsMethod;

    private static readonly ExternalMethod<IsVfsFileNameDelegate> IsVfsFileNameMethod;

    static VfsImports()
    {
        // The exports are looked up in the main module of the running process, not in a separately
        // loaded library.
        ProcessModule mainModule = Process.GetCurrentProcess().MainModule;
        FileExistsMethod = mainModule.GetProcedure<FileExistsDelegate>("VFSAPI_VFS_FileExists");
        IsVfsFileNameMethod = mainModule.GetProcedure<IsVfsFileNameDelegate>("VFSAPI_VFS_IsVFSFileName");
    }

    public static bool FileExists(string path)
    {
        // Used by ImplementationData.LoadModelFile to decide whether a library path can be used or
        // must fall back.
        return FileExistsMethod.Method(path);
    }

    public static bool IsVfsFileName(string filename)
    {
        return IsVfsFileNameMethod.Method(filename);
    }
}
