using System.Runtime.InteropServices;

namespace RT_LocalHistory
{
    /// <summary>
    /// The host's interface of the saved copies of a document in the local history (written from
    /// 167, which implements it): their paths.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDocumentBackups
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetBackup([In] int argIndex);
        int GetBackupCount();
    }
}
