/*
 * Declares a COM object that loads a library from a named file or saves it to one, reporting
 * success as a one-byte bool; each call takes the library it acts on.
 */
using System.Runtime.InteropServices;

namespace RT_PCB;

[ComVisible(true)]
[Guid("C7CFE854-3A71-4096-9BC7-7DB4549AABCA")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IPCB_LibraryLoaderSaver {
    [return: MarshalAs(UnmanagedType.I1)]
    bool LoadFromFile([MarshalAs(UnmanagedType.Interface)] IPCB_Library argPCBLibrary,
        [In] string argFileName);

    [return: MarshalAs(UnmanagedType.I1)]
    bool SaveToFile([MarshalAs(UnmanagedType.Interface)] IPCB_Library argPCBLibrary,
        [In] string argFileName);
}
