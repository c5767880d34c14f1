/*
 * Picking a history item copies its text into Comment, where the user can still edit it before
 * accepting. History is read from the service again on every get and sorted by ID, so a comment
 * saved on accept shows up the next time the dialog lists it.
 */
using Melnotro.VersionControl.Contracts.Interfaces.History;
using Melnotro.VersionControl.Contracts.Models.History;

namespace Melnotro.VersionControl.Wpf.ViewModels;

/// <summary>
/// The comment of a commit: typed or taken from the comments used before (kept under the
/// dialog's name); an accepted comment joins that history.
/// </summary>
public class EditCommentViewModel : DialogViewModelBase, IEditCommentViewModel
{
    /// <summary>
    /// Both the History read and the Save on accept use this key, so changing it in one place only
    /// would split the history.
    /// </summary>
    private const string HistoryKey = "EditCommentForm";
    private readonly ICommentHistoryService commentHistoryService;
    private string comment;
    private bool isKeepCheckedOutVisible;
    private ICommentHistoryItem selectedHistoryItem;

    public EditCommentViewModel(ICommentHistoryService commentHistoryService)
    {
        this.commentHistoryService = commentHistoryService;
    }

    public string Comment
    {
        get => comment;
        set => Set(ref comment, value);
    }

    public bool IsKeepCheckedOutVisible
    {
        get => isKeepCheckedOutVisible;
        set => Set(ref isKeepCheckedOutVisible, value);
    }

    /// <summary>The comments used before, newest first.</summary>
    public IEnumerable<ICommentHistoryItem> History => commentHistoryService.GetAll(HistoryKey).OrderByDescending(x => x.ID).ToList();

    public ICommentHistoryItem SelectedHistoryItem
    {
        get => selectedHistoryItem;
        set
        {
            // Set returns true only on a change, so choosing the already selected item keeps the
            // user's edits, and a null selection leaves Comment unchanged.
            if (Set(ref selectedHistoryItem, value) && value != null)
            {
                Comment = value.Value;
            }
        }
    }

    protected override void Accept()
    {
        // A blank or whitespace-only comment is not saved, but the dialog still closes with true.
        if (!string.IsNullOrWhiteSpace(Comment))
        {
            commentHistoryService.Save(new CommentHistoryItem(Comment), HistoryKey);
        }
        // Saving comes before base.Accept, which sets DialogResult to true and raises
        // OnDialogResultSet to close the dialog.
        base.Accept();
    }
}
