using System.Runtime.InteropServices;

namespace RT_Importer
{
    /// <summary>
    /// The host's interface of the importer manager's server (written from 167, which asks the
    /// client for it).
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IImporterManager_ServerInterface
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetDocKindForDocument([MarshalAs(UnmanagedType.BStr)] string argFileName);
    }
}
