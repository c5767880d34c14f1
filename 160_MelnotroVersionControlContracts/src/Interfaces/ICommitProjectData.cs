using System.Collections.Generic;
using RT_ClientServerInterface;
using RT_VcsInterfaces;

namespace Melnotro.VersionControl.Contracts.Interfaces
{
    /// <summary>
    /// What a project commit starts from: the project, the files chosen beforehand and the
    /// options the commit dialog opens with.
    /// </summary>
    public interface ICommitProjectData
    {
        IVcsProject VcsProject { get; }
        string ProjectPath { get; }
        IEnumerable<string> SelectedFiles { get; }
        bool SaveToServer { get; }
        bool AlwaysCommitConflictedFiles { get; }
        bool PushAvailable { get; }
        IEnumerable<string> DuplicatedProjectFiles { get; }
        IExternalFiles ExternalFiles { get; }
        bool IsExternalRepoStructureWarningVisible { get; }
        string Comment { get; }
    }
}
