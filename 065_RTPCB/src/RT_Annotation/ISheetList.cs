using System.Runtime.InteropServices;
using RT_Workspace;

namespace RT_Annotation
{
    /// <summary>
    /// Represents a collection od IDocuments that contain schematic sheets during a physical annotation process.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("9F74681F-A050-4FE3-A9BA-3F67CFB294F7")]
    public interface ISheetList
    {
        /// <summary>
        /// Adds a IDocument and IDocumentAnnotationOptions pair to the list.
        /// </summary>
        /// <param name="argDocument"></param>
        /// <param name="argOptions"></param>
        void Add([MarshalAs(UnmanagedType.Interface)] IDocument argDocument, [MarshalAs(UnmanagedType.Interface)] IDocumentAnnotationOptions argOptions);

        /// <summary>
        /// Gets the number of documents currently in the list.
        /// </summary>
        /// <returns></returns>
        int GetCount();

        /// <summary>
        /// Gets the sheet information at the given index.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ISheetInfo GetAt(int argIndex);
    }
}
