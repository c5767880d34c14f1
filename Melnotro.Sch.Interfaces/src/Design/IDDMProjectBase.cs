using RT_Workspace;

namespace Melnotro.Sch.Interfaces.Design
{
    /// <summary>
    /// A compiled project as the workspace sees it: its documents by id and its flattened
    /// document.
    /// </summary>
    public interface IDDMProjectBase
    {
        IDocument GetDocumentByDocumentId(string documentId);

        IDocument GetDocumentFlattened();
    }
}
