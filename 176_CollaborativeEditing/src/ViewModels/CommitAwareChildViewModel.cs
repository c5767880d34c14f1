/*
 * A panel state that takes a revision when the panel moves into it: it builds the revision's
 * commit information and writes the author message from the given format. Parameters of any other
 * kind leave both as they were. Commit information is visible only when the subclass asks for it
 * and the revision has a revision number.
 */
using System.Windows.Input;
using Melnotro.Controls.Wpf;
using CollaborativeEditing.Interfaces;
using CollaborativeEditing.Models.Parameters;

namespace CollaborativeEditing.ViewModels;

/// <summary>
/// A panel state that tells of the board's newest server revision: the message (its format
/// names the author) and, when shown, the revision's commit information; compare-and-merge is
/// offered from it.
/// </summary>
public abstract class CommitAwareChildViewModel : ChildItemViewModel
{
    private readonly string messageFormat;
    private readonly bool showCommitInformation;
    private string message;
    private CommitInformationViewModel commitInformation;

    /// <summary>
    /// The messageFormat is formatted with the revision's user name as its only argument.
    /// </summary>
    protected CommitAwareChildViewModel(IRepository repository, string messageFormat, bool showCommitInformation)
    {
        Repository = repository;
        this.messageFormat = messageFormat;
        this.showCommitInformation = showCommitInformation;
    }

    public IRepository Repository { get; }

    public string Message { get => message; private set => Set(ref message, value); }

    public CommitInformationViewModel CommitInformation { get => commitInformation; private set => Set(ref commitInformation, value); }

    public bool IsCommitInformationVisible => showCommitInformation && CommitInformation?.HasRevision == true;

    public override void OnMove(BaseStateParameters source)
    {
        if (source is RevisionStateParameters revisionParameters)
        {
            var revision = revisionParameters.RevisionInfo;
            CommitInformation = new CommitInformationViewModel(revision, Repository);
            // A null revision or empty user name gives an empty message instead of a formatted
            // one.
            Message = string.IsNullOrEmpty(revision?.UserName) ? string.Empty : string.Format(messageFormat, revision.UserName);
            // The visibility is computed, not stored, so its change is raised by hand once
            // CommitInformation is replaced.
            RaisePropertyChanged(nameof(IsCommitInformationVisible));
        }
    }
}
