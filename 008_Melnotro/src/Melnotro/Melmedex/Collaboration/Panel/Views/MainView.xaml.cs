using System.Windows.Controls;

// Not under the panel's namespace, whose System namespace would hide the framework's from the generated code.
namespace Melnotro.Melmedex.Collaboration.Views;

/// <summary>
/// The collaboration panel's view over its main view model (in no file; written from the view
/// model): the panel's state, the sign-in, server and workspace actions, and the home screen's
/// state and pulled changes.
/// </summary>
public partial class MainView : UserControl
{
    public MainView()
    {
        InitializeComponent();
    }
}
