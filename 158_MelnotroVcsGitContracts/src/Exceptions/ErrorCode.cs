namespace Melnotro.Vcs.Git.Contracts.Exceptions
{
    /// <summary>
    /// Why a Git operation did not complete, as the code its result carries: the host's SCC code
    /// of the same meaning (a cancel is informational, all others are errors).
    /// </summary>
    public enum ErrorCode
    {
        Canceled = 2,                      // SCC_I_OPERATIONCANCELED
        RepositoryByPath = -3,             // SCC_E_COULDNOTCREATEPROJECT: another repository is in the folder
        RemoteConnectionFailed = -8,       // SCC_E_ACCESSFAILURE
        Conflicted = -9,                   // SCC_E_CHECKINCONFLICT
        RepositoryItemAlreadyExists = -10, // SCC_E_FILEALREADYEXISTS
        RevisionNotExists = -13,           // SCC_E_NOSPECIFIEDVERSION
        FailedToSaveRevisionFile = -15,    // SCC_E_NONSPECIFICERROR
        NothingToStage = -16,              // SCC_E_OPNOTPERFORMED
        ConflictSolverNotSet = -19,        // SCC_E_FIXMERGE
        FileNotFound = -28                 // SCC_E_FILENOTEXIST
    }
}
