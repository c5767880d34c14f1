/*
 * A fixed-border dialog that lists conflicting files. The file names are stored in the view model,
 * and the property reads and writes them there. The window opens centred on screen, is 450 wide,
 * and takes its height from the content.
 */
using Melnotro.Controls.Wpf;
using HorizontalAlignment = System.Windows.HorizontalAlignment;
using VerticalAlignment = System.Windows.VerticalAlignment;
using WindowStartupLocation = System.Windows.WindowStartupLocation;

namespace Melnotro.VersionControl.Wpf.Dialogs;

public class ConflictsDetectedDialog : WpfServerDialog, IConflictsDetectedDialog
{
    private readonly IConflictsDetectedViewModel viewModel;

    public RT_VCSFileNames.IVcsFileNames ConflictingFilesNames
    {
        get => viewModel.ConflictingFilesNames;
        set => viewModel.ConflictingFilesNames = value;
    }

    public ConflictsDetectedDialog(IConflictsDetectedView view,
        IConflictsDetectedViewModel viewModel)
        : base(view as System.Windows.Controls.UserControl, viewModel)
    {
        this.viewModel = viewModel;
        this.Title = Wpf.Properties.Resources.ConflictsDetected_Title;
        HelpName = "ConflictsDetectedForm";
        FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
    }

    /// <summary>
    /// Left empty: this dialog does its sizing in ConfigureWindow instead.
    /// </summary>
    protected override void SetSize()
    {
    }

    /// <summary>
    /// Width and MaxWidth are both 450, so the width stays fixed. SizeToContent.Height lets only
    /// the height follow the content.
    /// </summary>
    protected override void ConfigureWindow(Window window)
    {
        window.WindowStartupLocation = WindowStartupLocation.CenterScreen;
        window.Width = 450;
        window.MaxWidth = 450;
        window.SizeToContent = System.Windows.SizeToContent.Height;
    }
}
