/*
 * Builds IVcsFileNames lists from one file name or from many, and both methods go through the
 * ToVcsFileNames extension.
 */
using Melnotro.VersionControl.Contracts.Interfaces;
using Melnotro.VersionControl.Contracts.Models.Helpers;
using RT_VCSFileNames;

namespace Melnotro.VersionControl.DomainServices
{
    /// <summary>
    /// Makes the host's file-name lists (Melnotro.Vcs.Common's VcsFileNames).
    /// </summary>
    public class VcsFileNamesFactory : IVcsFileNamesFactory
    {
        /// <summary>
        /// A one-element array lets the single name take the same conversion path as a sequence.
        /// </summary>
        public IVcsFileNames CreateFromSingleFileName(string fileName) => new[] { fileName }.ToVcsFileNames();

        public IVcsFileNames CreateFromFileNames(IEnumerable<string> fileNames) => fileNames.ToVcsFileNames();
    }
}
