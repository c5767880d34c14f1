/*
 * A dialog for entering a commit comment. The comment text and the visibility of the
 * keep-checked-out option are both kept in the view model.
 */
namespace Melnotro.VersionControl.Wpf.Dialogs;

public class EditComment : WpfServerDialog, IEditCommentDialog
{
    private readonly IEditCommentViewModel viewModel;

    public string Comment
    {
        get => viewModel.Comment;
        set => viewModel.Comment = value;
    }

    public bool IsKeepCheckedOutVisible
    {
        get => viewModel.IsKeepCheckedOutVisible;
        set => viewModel.IsKeepCheckedOutVisible = value;
    }
    public EditComment(IEditCommentView view, IEditCommentViewModel viewModel) : base(view as System.Windows.Controls.UserControl, viewModel)
    {
        this.viewModel = viewModel;
        this.Title = Properties.Resources.EditCommentFormTitle;
        HelpName = "EditCommentForm";
    }

    /// <summary>
    /// The size equals the minimum, so the dialog opens at 392x300 and can grow but never get
    /// smaller.
    /// </summary>
    protected override void SetSize()
    {
        this.Size = new System.Windows.Size(392d, 300d);
        this.MinimumSize = new System.Windows.Size(392d, 300d);
    }
}
