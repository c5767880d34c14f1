using System.IO;
using DXP;
using Melnotro.VersionControl.Contracts.Interfaces;
using RT_VcsInterfaces;

namespace Melnotro.VersionControl.DomainServices
{
    /// <summary>
    /// Compares a document with another revision of it: the revision is written by the project's
    /// provider to a temporary file, and the two files are handed to the workspace manager's compare.
    /// </summary>
    public class HistoryComparerService : IHistoryComparerService
    {
        public string GetRevisionFileName(IVcsProject vcsProject, string revision, string fullPath)
        {
            if (vcsProject == null || string.IsNullOrEmpty(fullPath))
            {
                return null;
            }

            // The copy keeps the document's name (its kind comes from the extension) in a folder of
            // its own per revision.
            var folder = Path.Combine(Path.GetTempPath(), "VersionControl", revision ?? string.Empty);
            Directory.CreateDirectory(folder);
            var revisionFileName = Path.Combine(folder, Path.GetFileName(fullPath));
            return vcsProject.GetRevision(fullPath, revision, revisionFileName) == 0 && File.Exists(revisionFileName) ? revisionFileName : null;
        }

        public void CompareDocument(string documentPath, string leftFileName, string rightFileName, bool leftIsTemporary, bool rightIsTemporary, bool usePcbCopperDifference)
        {
            if (string.IsNullOrEmpty(leftFileName) || string.IsNullOrEmpty(rightFileName))
            {
                return;
            }

            var parameters = new ParameterList();
            parameters.AddParameter("ObjectKind", "Document");
            parameters.AddParameter("Document1", leftFileName);
            parameters.AddParameter("Document2", rightFileName);
            parameters.AddParameter("CopperRoutings", usePcbCopperDifference, true);
            Utils.RunCommand("WorkspaceManager:Compare", parameters.ToString());
        }
    }
}
