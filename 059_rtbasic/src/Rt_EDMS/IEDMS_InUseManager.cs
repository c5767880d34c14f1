using System.Runtime.InteropServices;

namespace Rt_EDMS
{
    /// <summary>
    /// Who else has the documents of the server's projects open, and how (part 054 serves it): the
    /// state of one document, conflict prevention checks, and the host's handler told when a
    /// document's users change.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IEDMS_InUseManager
    {
        void Stop();
        [return: MarshalAs(UnmanagedType.Interface)]
        IEDMS_InUseDocumentState GetDocumentState([In, MarshalAs(UnmanagedType.BStr)] string argDocumentFullPath);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetIsConflictPreventionChecksEnabled();
        void SetIsConflictPreventionChecksEnabled([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        TEDMS_InUseDocumentStateChangedHandlerMethod GetDocumentUsersChangedEventHandler();
        void SetDocumentUsersChangedEventHandler([In] TEDMS_InUseDocumentStateChangedHandlerMethod argValue);
    }
}
