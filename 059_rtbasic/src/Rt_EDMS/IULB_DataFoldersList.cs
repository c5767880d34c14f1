using System.Runtime.InteropServices;

namespace Rt_EDMS
{
    /// <summary>
    /// The local folders whose files a revision's release sends, each for one released file type.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IULB_DataFoldersList
    {
        void Add(TULB_ReleasedFileType argFileType, [In, MarshalAs(UnmanagedType.BStr)] string argFolderPath);
    }
}
