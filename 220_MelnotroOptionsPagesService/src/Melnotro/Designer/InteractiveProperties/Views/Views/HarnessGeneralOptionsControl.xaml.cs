/*
 * Code-behind for the harness general options control, with the same logic as the default
 * primitives control: a list view whose selection becomes empty gets keyboard focus back.
 */
using System.Windows.Controls;
using Melnotro.Controls.Wpf;
using ListView = System.Windows.Controls.ListView;
using Melnotro.Controls.Wpf.Extensions;

namespace Melnotro.Designer.InteractiveProperties.Views.Views;

/// <summary>
///     Interaction logic for HarnessGeneralOptionsControl.xaml
/// </summary>
public partial class HarnessGeneralOptionsControl : UserControl
{
    public HarnessGeneralOptionsControl()
    {
        InitializeComponent();
    }

    private void OnSelectionChanged(object sender, SelectionChangedEventArgs e)
    {
        if (sender is ListView listView && listView.SelectedItem == null)
        {
            listView.Focus();
        }
    }
}
