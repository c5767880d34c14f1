using System.Runtime.InteropServices;
using RT_Workspace;

namespace WS_Interfaces
{
    /// <summary>
    /// The workspace manager's own view of a design document: the document interface plus what
    /// only the workspace manager calls on it.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IWSM_Document : IDocument, IDMObject
    {
        /// <summary>
        /// Compiles only the components of the document (annotation needs no full compile).
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool DoCompileComponentsOnly();

        [return: MarshalAs(UnmanagedType.BStr)]
        string PhysicalSheetNumber();

        [return: MarshalAs(UnmanagedType.BStr)]
        string PhysicalDocumentNumber();
    }
}
