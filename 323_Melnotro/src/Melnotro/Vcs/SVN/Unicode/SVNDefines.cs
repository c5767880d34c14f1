/*
 * Defines result codes for adding a file, SVN error categories and flags for running SVN commands.
 */
namespace Melnotro.Vcs.SVN.Unicode
{
    public enum AddedFileReturn
    {
        afrFailed = 0,
        afrSuccess = 1,
        afrAlreadyInVCS = 2
    }

    public enum SVNError
    {
        eSVNError_None,
        eSVNError_Unknown,
        eSVNError_AuthenticationFailed,
        eSVNError_RepositoryLocationIncorrect,
        eSVNError_PathDoesNotExist,
        eSVNError_Conflict,
        eSVNError_AlreadyUnderVersionControl,
        eSVNError_OldVersion
    }

    /// <summary>
    /// ShowDialog is zero and means no other flag is set; the other two are separate bits that can
    /// be combined with bitwise OR.
    /// </summary>
    public enum SvnRunFlag
    {
        eSvnRun_ShowDialog = 0x00000000,
        eSvnRun_SuppressPasswordPrompt = 0x00000001,
        eSvnRun_ClearOldVersionError = 0x00000002
    }
}
