using System.Runtime.InteropServices;

namespace RT_ClientServerInterface
{
    /// <summary>
    /// The data of the host's "melnotro.dxp.document" notification: the document it tells of (in no
    /// file; written from the collaboration panel's project tracking, 008).
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDataForDocumentNotification
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        IServerDocument GetServerDocument();
    }
}
