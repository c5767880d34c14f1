/*
 * A dialog that hosts the checkout view. It sets the title and help topic, fixes the starting
 * size, and passes the selected vault and both paths straight through from the view model.
 */
namespace Melnotro.VersionControl.Wpf.Dialogs;

public class Checkout : WpfServerDialog, ICheckoutDialog
{
    private readonly ICheckoutViewModel viewModel;

    public RepositoryInfo SelectedDesignVault => viewModel.SelectedDesignVault;
    /// <summary>
    /// The view reaches the base as a UserControl through an as-cast, so a view of any other type
    /// arrives as null.
    /// </summary>
    public Checkout(ICheckoutView view, ICheckoutViewModel viewModel)
        : base(view as System.Windows.Controls.UserControl, viewModel)
    {
        this.viewModel = viewModel;
        this.Title = Properties.Resources.CheckoutTitle;
        HelpName = "CheckOutForm";
    }

    public string? GetCheckoutPath()
    {
        return viewModel.GetCheckoutPath();
    }

    public string? GetPathWithinVault()
    {
        return viewModel.GetPathWithinVault();
    }

    /// <summary>
    /// Opens at 500x500 and cannot be shrunk below 392x400.
    /// </summary>
    protected override void SetSize()
    {
        this.Size = new System.Windows.Size(500d, 500d);
        this.MinimumSize = new System.Windows.Size(392d, 400d);
    }
}
