using System.Runtime.InteropServices;

namespace RT_LogicalDocument
{
    /// <summary>
    /// A logical server document that stands for several physical documents: the physical documents
    /// in its scope, read by index up to their count, and the one active now.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ILogicalDocument
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetActivePhysicalDocument();
        int GetPhysicalDocumentCount();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetPhysicalDocuments(int argIndex);
        void SetActivePhysicalDocument([MarshalAs(UnmanagedType.BStr)] string argDocumentName);

        void ClearPhysicalDocuments();
        void AddPhysicalDocument([MarshalAs(UnmanagedType.BStr)] string argDocumentName);
    }
}
