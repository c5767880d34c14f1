namespace Melnotro.Common.Dialogs.PrintPreviewDialog.Views;
/// <summary>
/// Interaction logic for ScaleAndPositionSettingsView.xaml
/// </summary>
public partial class ScaleAndPositionSettingsView
{
    /// <summary>
    /// The view has no code-behind logic, and all of its behavior comes from the bound settings
    /// view model.
    /// </summary>
    public ScaleAndPositionSettingsView()
    {
        InitializeComponent();
    }
}
