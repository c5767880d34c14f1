/*
 * A fixed-border, centred notice dialog. It lets the caller allow a don't-show-again choice and
 * then read whether the user ticked it. Both values live in the view model, and the window is 450
 * wide with its height taken from the content.
 */
using Melnotro.Controls.Wpf;
using HorizontalAlignment = System.Windows.HorizontalAlignment;
using VerticalAlignment = System.Windows.VerticalAlignment;
using WindowStartupLocation = System.Windows.WindowStartupLocation;

namespace Melnotro.VersionControl.Wpf.Dialogs;

public class SVNRetiredDialog : WpfServerDialog, ISVNRetiredDialog
{
    private readonly ISVNRetiredViewModel viewModel;

    /// <summary>
    /// Stored in the view model's AllowDontShowThisAgain property.
    /// </summary>
    public bool AllowDontShowItAgain
    {
        get => viewModel.AllowDontShowThisAgain;
        set => viewModel.AllowDontShowThisAgain = value;
    }

    /// <summary>
    /// Read-only; it reports the view model's current DontShowThisAgain value.
    /// </summary>
    public bool DontShowThisAgain => viewModel.DontShowThisAgain;

    public SVNRetiredDialog(ISVNRetiredView view,
        ISVNRetiredViewModel viewModel)
        : base(view as System.Windows.Controls.UserControl, viewModel)
    {
        this.viewModel = viewModel;
        this.Title = Wpf.Properties.Resources.SVNRetiredWindow_Title;
        FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
    }

    /// <summary>
    /// Left empty: the window is sized in ConfigureWindow.
    /// </summary>
    protected override void SetSize()
    {
    }

    /// <summary>
    /// Width and MaxWidth are both 450, so the width is fixed; only the height follows the content.
    /// </summary>
    protected override void ConfigureWindow(Window window)
    {
        window.WindowStartupLocation = WindowStartupLocation.CenterScreen;
        window.Width = 450;
        window.MaxWidth = 450;
        window.SizeToContent = System.Windows.SizeToContent.Height;
    }
}
