using System.Runtime.InteropServices;
using RT_ClientServerInterface;

namespace SCHInterfaces
{
    /// <summary>
    /// A schematic document as the server document that holds it.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISchServerDocument
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        IServerDocument ServerDocumentBasic();
    }
}
