/*
 * A fixed-border yes/no dialog. Its size follows its content in both directions, the question,
 * details and result go through the view model, and the title stays on the dialog base.
 */
using WindowSizeToContent = System.Windows.SizeToContent;

namespace Melnotro.VersionControl.Wpf.Dialogs;

public class YesNo : WpfServerDialog, IYesNoDialog
{
    private readonly IYesNoDialogViewModel viewModel;
    public MultipleChoiceResult Result => viewModel.Result;

    // Inherited from base.
    string IYesNoDialog.Title
    {
        // The title is stored on the dialog itself, not in the view model.
        get => Title;
        set => Title = value;
    }

    public string? Question
    {
        get => viewModel.Question;
        set => viewModel.Question = value;
    }

    public string? Details
    {
        get => viewModel.Details;
        set => viewModel.Details = value;
    }

    public YesNo(IYesNoDialogView view, IYesNoDialogViewModel viewModel) 
        : base(view as System.Windows.Controls.UserControl, viewModel)
    {
        this.viewModel = viewModel;
        FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
    }

    /// <summary>
    /// Left empty: the size comes from ConfigureWindow's size-to-content.
    /// </summary>
    protected override void SetSize()
    {
    }

    protected override void ConfigureWindow(Window window)
    {
        // Width and height both follow the content, so a longer question or details text makes the
        // window larger.
        window.SizeToContent = WindowSizeToContent.WidthAndHeight;
    }
}
