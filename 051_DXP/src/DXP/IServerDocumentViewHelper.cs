using RT_ClientServerInterface;

namespace DXP
{
    /// <summary>
    /// Calls on a document view given as an argument.
    /// </summary>
    public static class IServerDocumentViewHelper
    {
        public static IServerDocument GetOwnerDocument(IServerDocumentView view) => view.GetOwnerDocument();
    }
}
