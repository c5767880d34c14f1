using System.Runtime.InteropServices;

namespace RT_LogicalDocument
{
    /// <summary>
    /// Host interface ILogicalDocumentEx: a logical document whose list of physical documents (tabs)
    /// is refilled between BeginPhysicalDocumentsChange and EndPhysicalDocumentsChange.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ILogicalDocumentEx : ILogicalDocument
    {
        void BeginPhysicalDocumentsChange();
        void EndPhysicalDocumentsChange();
    }
}
