namespace DXP
{
    /// <summary>
    /// The revision the local documents are compared with: the last commit or release, or a
    /// given revision of the head or of what was published. ND_LATEST_PUSHED, the latest commit
    /// on the server, is the last commit.
    /// </summary>
    public enum TLocalComparisonRevisionType
    {
        eLastCommit,
        eLastRelease,
        eHead,
        ePublished,

        ND_LATEST_PUSHED = eLastCommit
    }
}
