using System.Runtime.InteropServices;

namespace RT_ClientServerInterface
{
    /// <summary>
    /// A notification that a document was renamed: its old (GetFileName) and new (GetNewFileName)
    /// paths and its project's (GetProjectFileName).
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDocumentRenamedNotification : IDocumentNotification
    {
    }
}
