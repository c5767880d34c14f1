using System.Runtime.InteropServices;
using RT_Workspace;

namespace RT_Annotation
{
    /// <summary>
    /// Provides a set of methods and properties that represent a sheet symbol.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("0F48692F-2EA0-4306-8DD5-F921FDA51981")]
    public interface ISheetInfo
    {
        /// <summary>
        /// Gets the document from the sheet symbol.
        /// </summary>
        /// <returns></returns>
        [return: MarshalAs(UnmanagedType.Interface)]
        IDocument GetDocument();

        /// <summary>
        /// Gets the annotation options from the sheet symbol.
        /// </summary>
        /// <returns></returns>
        [return: MarshalAs(UnmanagedType.Interface)]
        IDocumentAnnotationOptions GetDocumentAnnotationOptions();
    }
}
