using System;
using System.Runtime.InteropServices;

namespace RT_ClientServerInterface
{
    /// <summary>
    /// The role of a server module that importers use to create a document with a given unique id,
    /// so that a re-import keeps the ids the documents had.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IServerModuleNativeImport
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        IServerDocument CreateDocumentWithId([In, MarshalAs(UnmanagedType.BStr)] string argKind, [In, MarshalAs(UnmanagedType.BStr)] string argFileName, [In, MarshalAs(UnmanagedType.BStr)] string argUniqueId);
    }
}
