/*
 * Declares P/Invoke entry points into ole32.dll for checking, creating and opening COM compound
 * storage files. File names are marshalled as UTF-16 strings. Each call returns its HRESULT as an
 * int instead of throwing, so callers must check it. The create and open calls hand back the root
 * IStorage through an out parameter.
 */
using Microsoft.Win32.SafeHandles;
using System;
using System.Runtime.InteropServices;

namespace Melnotro.Importers.Dratatia.Utils
{
    internal static class Storage
    {
#pragma warning disable SYSLIB1054
        /// <summary>
        /// Returns S_OK when the named file is a storage file and S_FALSE when it is not.
        /// </summary>
        [DllImport("ole32.dll", EntryPoint = "StgIsStorageFile")]
        internal static extern int StgIsStorageFile([MarshalAs(UnmanagedType.LPWStr)] string pwcsName);
#pragma warning restore SYSLIB1054

#pragma warning disable SYSLIB1054
        [DllImport("ole32.dll", EntryPoint = "StgCreateDocFile")]
        internal static extern int StgCreateDocFile([MarshalAs(UnmanagedType.LPWStr)] string pwcsName, STGM grfMode, uint reserved, out IStorage ppstgOpen);
#pragma warning restore SYSLIB1054

#pragma warning disable SYSLIB1054
        [DllImport("ole32.dll", EntryPoint = "StgOpenStorage")]
        internal static extern int StgOpenStorage([MarshalAs(UnmanagedType.LPWStr)] string pwcsName, IStorage? pstgPriority, STGM grfMode, IntPtr snbExclude, uint reserved, out IStorage ppstgOpen);
#pragma warning restore SYSLIB1054
    }
}
