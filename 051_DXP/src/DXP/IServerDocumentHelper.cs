using RT_ClientServerInterface;

namespace DXP
{
    /// <summary>
    /// Calls on a document given as an argument.
    /// </summary>
    public static class IServerDocumentHelper
    {
        public static IServerDocumentView GetViewByName(IServerDocument document, string viewName) => document.GetViewByName(viewName);

        /// <summary>The document's snippet view: a server document of this SDK makes it; another document has none.</summary>
        public static IServerDocumentView GetSnippetView(IServerDocument document) => (document as ServerDocument)?.GetSnippetView();
    }
}
