/*
 * Code-behind for the requirements panel: it builds the XAML content, then sets the injected view
 * model as the data context for its bindings.
 */
using System.Windows;
using System.Windows.Controls;
using Melnotro.Requirements.UI.ViewModels;

namespace Melnotro.Requirements.UI.Views;

/// <summary>
/// Interaction logic for RequirementsPanelView.xaml.
/// </summary>
public partial class RequirementsPanelView : UserControl
{
    public RequirementsPanelView(RequirementsPanelViewModel panelViewModel)
    {
        InitializeComponent();

        DataContext = panelViewModel;
    }
}
