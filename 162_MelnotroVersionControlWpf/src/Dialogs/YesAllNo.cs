/*
 * A fixed-border, 300x125 multiple-choice dialog. The message and the chosen result come from the
 * view model, while the title stays on the dialog base.
 */
namespace Melnotro.VersionControl.Wpf.Dialogs;

public class YesAllNo : WpfServerDialog, IYesAllNoDialog
{
    private readonly IYesAllNoDialogViewModel viewModel;
    public MultipleChoiceResult Result => viewModel.Result;

    // Inherited from base.
    string IYesAllNoDialog.Title
    {
        // Unlike the message, the title is stored on the dialog itself, not in the view model.
        get => Title;
        set => Title = value;
    }

    public string Message
    {
        get => viewModel.Message;
        set => viewModel.Message = value;
    }

    public YesAllNo(IYesAllNoDialogView view, IYesAllNoDialogViewModel viewModel) 
        : base(view as System.Windows.Controls.UserControl, viewModel)
    {
        this.viewModel = viewModel;
        FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
    }

    protected override void SetSize()
    {
        // A fixed 300x125 size; no minimum or size-to-content is set.
        Size = new System.Windows.Size(300d, 125d);
    }
}
