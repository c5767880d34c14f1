/*
 * Declares document actions on a project, from inspection and revision lookup through add, check
 * in, commit, delete, revert and restore to conflict resolution. Revert, Restore and
 * OpenTheirDocument return bool, AddTag returns a Task, and most others return nothing.
 */
using System.Threading.Tasks;
using RT_VCSFileNames;
using RT_VcsInterfaces;

namespace Melnotro.VersionControl.Contracts.Interfaces
{
    public interface IVcsDocumentCommandHandler
    {
        void Properties(IVcsProject project, string document);
        void Differences(IVcsProject project, string document);
        IVcsRevisions GetRevisions(IVcsProject project, string document);
        IVcsRevisions BackgroundGetRevisions(IVcsProject project, string document);

        /// <summary>
        /// CheckIn defaults keep to true while Add below defaults it to false, so omitting the flag
        /// passes opposite keep values to the two.
        /// </summary>
        void CheckIn(IVcsProject project, IVcsFileNames documents, string comment, bool keep = true);
        void Add(IVcsProject project, IVcsFileNames documents, string comment, bool keep = false);
        void Delete(IVcsProject project, IVcsFileNames fileNames);
        void Resolve(IVcsProject vcsProject, IVcsFileNames fileNames);
        void ResolveLocal(IVcsProject vcsProject, IVcsFileNames fileNames, bool useMine);
        bool OpenTheirDocument(IVcsProject vcsProject, string filePath);
        bool Revert(IVcsProject project, IVcsFileNames fileNames, bool silentMode = false);
        /// <summary>
        /// Move takes no project, only the old and new full paths, like
        /// IVcsProjectService.MoveFile.
        /// </summary>
        void Move(string fullPath, string newFullPath);
        void Remove(IVcsProject project, IVcsFileNames documents);
        void History(IVcsProject project, IVcsFileNames documents);
        void Refresh(IVcsProject project, IVcsFileNames documents);
        void Commit(IVcsProject project, IVcsFileNames documents);
        void CompareWithHead(IVcsProject project, string fullPath, bool usePCBCopperDifference);
        void CommitAndPush(IVcsProject project, IVcsFileNames documents);

        Task AddTag(IVcsProject project, bool needSaveToServer);

        bool Restore(IVcsProject project, IVcsFileNames fileNames, bool silentMode = false);
    }
}
