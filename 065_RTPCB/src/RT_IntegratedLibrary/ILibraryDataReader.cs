using System;
using System.Runtime.InteropServices;

namespace RT_IntegratedLibrary
{
    /// <summary>
    /// Reads the installed libraries and their components.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ILibraryDataReader
    {
        int Count();
        [return: MarshalAs(UnmanagedType.Interface)]
        ILibraryData Get(int argIndex);
        /// <summary>The metadata of the library at the index (311 reads its file path before loading it).</summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ILibraryMetadata GetMetadata(int argIndex);
        [return: MarshalAs(UnmanagedType.Interface)]
        ILibraryComponentData GetComponentByDesignItemID([In, MarshalAs(UnmanagedType.BStr)] string argLibraryName, [In, MarshalAs(UnmanagedType.BStr)] string argTableName, [In, MarshalAs(UnmanagedType.BStr)] string argDesignItemID, [MarshalAs(UnmanagedType.I1)] bool argForceLoad);
        [return: MarshalAs(UnmanagedType.Interface)]
        ILibraryMetadata GetMetadataByGUID([In, MarshalAs(UnmanagedType.BStr)] string argLibraryGUID);
        [return: MarshalAs(UnmanagedType.Interface)]
        ILibraryData RegisterLibrary([In, MarshalAs(UnmanagedType.BStr)] string argFilePath);
        void Refresh();
        void UnregisterLibrary([In, MarshalAs(UnmanagedType.BStr)] string argLibraryGUID);
        [return: MarshalAs(UnmanagedType.Interface)]
        ISearchComponentResultList SearchComponentsEx([In, MarshalAs(UnmanagedType.BStr)] string argLibraryGUID, [In, MarshalAs(UnmanagedType.BStr)] string argKeyword, [In, MarshalAs(UnmanagedType.BStr)] string argOptions);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetComponentSymbolExtParameters([In, MarshalAs(UnmanagedType.BStr)] string argLibraryGUID, [In, MarshalAs(UnmanagedType.BStr)] string argComponentGUID);
        [return: MarshalAs(UnmanagedType.Interface)]
        ILibraryLoadContext CreateLibraryLoadContext();
        /// <summary>Loads a library file, resolving its models against the libraries the context holds.</summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ILibraryData LoadLibraryWithContext([In, MarshalAs(UnmanagedType.BStr)] string argFilePath, [MarshalAs(UnmanagedType.I1)] bool argLoadComponents, [In, MarshalAs(UnmanagedType.Interface)] ILibraryLoadContext argContext);
        /// <summary>Whether the path names a file inside a library (the host's virtual file system).</summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsVFSFile([In, MarshalAs(UnmanagedType.BStr)] string argFilePath);
        /// <summary>Copies a file of the virtual file system to a file on disk.</summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool ExportVFSFile([In, MarshalAs(UnmanagedType.BStr)] string argFilePath, [In, MarshalAs(UnmanagedType.BStr)] string argDestinationFilePath);
    }
}
