using System;
using System.Runtime.InteropServices;

namespace RT_ClientServerInterface
{
    /// <summary>
    /// A notification sent to a document's form (selected, deselected, its dynamic content
    /// changed); GetCode tells its kind.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDocumentFormNotification
    {
        int GetCode();
    }
}
