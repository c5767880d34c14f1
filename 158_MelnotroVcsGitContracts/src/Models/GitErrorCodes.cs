namespace Melnotro.Vcs.Git.Contracts.Models
{
    /// <summary>
    /// Failure codes of Git operations, given as the host's SCC error codes (every one negative).
    /// </summary>
    public static class GitErrorCodes
    {
        public const int NotConnected = -8;            // SCC_E_ACCESSFAILURE
        public const int NonSpecificError = -15;       // SCC_E_NONSPECIFICERROR
        public const int Error = -16;                  // SCC_E_OPNOTPERFORMED
        public const int InvalidRemoteAddress = -24;   // SCC_E_INVALIDFILEPATH
    }
}
