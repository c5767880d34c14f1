namespace RT_VcsInterfaces
{
    /// <summary>
    /// How a conflicted file is to be resolved, the answer of an IVCSResolveConflictCallback. The
    /// providers name the same answers in their own words: the lower-case and upper-case names
    /// are aliases of the VCS_RR_ members.
    /// </summary>
    public enum TVcsResolutionResult : byte
    {
        VCS_RR_Unknown,
        VCS_RR_KeepLocal,
        VCS_RR_AcceptRemote,
        VCS_RR_KeepLocalAndRemote,
        VCS_RR_Cancel,
        /// <summary>The file as it stands in the working copy is the resolution.</summary>
        vcsResolveConflictedEdit,

        vcsResolveDefault = VCS_RR_Unknown,
        NO_ACTION = VCS_RR_Unknown,
        vcsResolveConflictedMine = VCS_RR_KeepLocal,
        MINE = VCS_RR_KeepLocal,
        vcsResolveConflictedTheir = VCS_RR_AcceptRemote,
        THEIRS = VCS_RR_AcceptRemote,
        vrr_Resolve_File_With_Current = vcsResolveConflictedEdit
    }
}
