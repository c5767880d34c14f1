/*
 * Lists every screen the panel can show, from sign-in and workspace problems through the
 * comparison stages to the up-to-date, local-change and conflict states.
 */
namespace CollaborativeEditing.Enums
{
    public enum ViewKind
    {
        None,
        NoPcbSelected,
        NoLoggedIn,
        NoWorkspace,
        NoVcs,
        NotConnectionToWorkspace,
        NotSupportedVcs,
        LocalProject,
        Process,
        ComparisonProcess,
        ReadyToCompare,
        Compared,
        UpToDate,
        MergedLocally,
        LocalChanges,
        ConflictPrevention,
        ConflictDetected
    }
}
