using System.Runtime.InteropServices;

namespace RT_LocalHistory
{
    /// <summary>
    /// The host's interface of the saved copies of a document in the local history (written from
    /// 167, which implements it).
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDocumentBackups
    {
    }
}
