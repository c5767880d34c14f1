/*
 * Control that binds its view model, then places the view model's browser control into the XAML
 * host panel through an external-form component.
 */
namespace Workflow.Views;

/// <summary>
/// Interaction logic for BrowserWithMessageControl.xaml
/// </summary>
public partial class BrowserWithMessageControl
{
    public ViewModels.BrowserWithMessageControlViewModel ViewModel { get; }

    private readonly DXP.ExternalFormComponent externalComponent;

    public BrowserWithMessageControl()
    {
        ViewModel = new ViewModels.BrowserWithMessageControlViewModel();
        DataContext = ViewModel;
        InitializeComponent();
        ViewModel.ViewContent = this;

        // Needs WebAppHostPanel, which InitializeComponent creates; the component stays referenced
        // by the field.
        externalComponent = new DXP.ExternalFormComponent(WebAppHostPanel.Child);
        externalComponent.SetExternalForm(ViewModel.BrowserControl);
    }
}
