/*
 * A fixed-border dialog that asks for a label. The entered text is read from and written to the
 * view model through NewLabel, and the dialog opens at 400x130.
 */
namespace Melnotro.VersionControl.Wpf.Dialogs;


public class QueryLabel : WpfServerDialog, IQueryLabelDialog
{
    private readonly IQueryLabelViewModel viewModel;

    public string NewLabel
    {
        get => viewModel.NewLabel;
        set => viewModel.NewLabel = value;
    }

    public QueryLabel(IQueryLabelView view, IQueryLabelViewModel viewModel) : base(view as System.Windows.Controls.UserControl, viewModel)
    {
        this.viewModel = viewModel;
        this.Title = Properties.Resources.QueryLabelFormTitle;
        HelpName = "QueryLabelForm";
        FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
    }

    protected override void SetSize()
    {
        this.Size = new System.Windows.Size(400d, 130d);
    }
}
