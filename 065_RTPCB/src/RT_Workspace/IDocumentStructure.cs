using System;
using System.Runtime.InteropServices;
using rt_basic;

namespace RT_Workspace
{
    /// <summary>
    /// Host interface IDocumentStructure. No file of the tree calls a member on it.
    /// </summary>
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDocumentStructure
    {
        // A document of the project's hierarchy and the documents below it (IWSM_DocumentStructure
        // declares these again beside its own members).
        [return: MarshalAs(UnmanagedType.Interface)]
        IDocumentStructure DM_GetDocStructureForPath([In, MarshalAs(UnmanagedType.BStr)] string argPath);
        int DM_GetLogicalSubStructureCount();
        [return: MarshalAs(UnmanagedType.Interface)]
        IDocumentStructure DM_GetLogicalSubStructure(int argIndex);
        [return: MarshalAs(UnmanagedType.Interface)]
        IDocument DM_GetDocument();
        int DM_GetSourceDocumentCount();
        [return: MarshalAs(UnmanagedType.Interface)]
        IDocument DM_GetSourceDocument(int argIndex);
    }
}
