/*
 * Once loaded, moves keyboard focus forward to the first focusable element inside this view.
 */
using System.Windows.Controls;
using System.Windows.Input;

namespace PDNAnalyzer.UI.View;

public partial class ManageLoadsView
{
    public ManageLoadsView()
    {
        InitializeComponent();

        Loaded += OnLoaded;
    }

    private void OnLoaded(object sender, System.Windows.RoutedEventArgs e)
    {
        MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
    }
}
