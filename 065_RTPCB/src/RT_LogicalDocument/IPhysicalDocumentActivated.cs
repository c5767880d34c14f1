using System.Runtime.InteropServices;

namespace RT_LogicalDocument
{
    /// <summary>
    /// Host interface IPhysicalDocumentActivated: the notification that a physical document (tab) of a
    /// logical document was activated: the server document and the name of the activated physical one.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPhysicalDocumentActivated
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_ClientServerInterface.IServerDocument GetServerDocument();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetActivatedPhysicalDocument();
    }
}
