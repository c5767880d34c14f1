using RT_ClientServerInterface;

namespace DXP
{
    /// <summary>
    /// Calls on a document given as an argument.
    /// </summary>
    public static class IServerDocumentHelper
    {
        public static IServerDocumentView GetViewByName(IServerDocument document, string viewName) => document.GetViewByName(viewName);
    }
}
