using RT_VcsInterfaces;

namespace Melnotro.VersionControl.Contracts.Interfaces
{
    /// <summary>
    /// Compares a document with another revision of it.
    /// </summary>
    public interface IHistoryComparerService
    {
        /// <summary>
        /// A temporary copy of the file at the revision; null when it could not be had.
        /// </summary>
        string GetRevisionFileName(IVcsProject vcsProject, string revision, string fullPath);

        void CompareDocument(string documentPath, string leftFileName, string rightFileName, bool leftIsTemporary, bool rightIsTemporary, bool usePcbCopperDifference);
    }
}
