using System.Runtime.InteropServices;

namespace DXP
{
    /// <summary>
    /// What the workspace manager module offers other modules (asked for by the name
    /// "WorkspaceManager"): comparing the local project's documents with a revision of the
    /// project. The comparison runs in the background; its result reports when it is done.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDXPWorkspaceHelper
    {
        IDXPLocalComparisonResult CompareLocalProjectWithLastRevision([MarshalAs(UnmanagedType.BStr)] string projectPath, TLocalComparisonRevisionType revisionType,
            TLocalComparisonDocumentType documentType, [MarshalAs(UnmanagedType.I1)] bool showResult, IDXPLocalComparisonCallback callback = null);

        IDXPLocalComparisonResult CompareLocalProjectWithSpecificRevision([MarshalAs(UnmanagedType.BStr)] string projectPath, TLocalComparisonRevisionType revisionType,
            [MarshalAs(UnmanagedType.BStr)] string revisionId, TLocalComparisonDocumentType documentType, [MarshalAs(UnmanagedType.I1)] bool showResult);
    }
}
