/*
 * Code-behind for the default primitives user control: the constructor loads its markup, and the
 * selection handler puts keyboard focus back on a list view that is left with no selection.
 */
using System.Windows.Controls;
using Melnotro.Controls.Wpf;
using ListView = System.Windows.Controls.ListView;

namespace Melnotro.Designer.InteractiveProperties.Views.Views
{
    /// <summary>
    ///     Interaction logic for DefaultPrimitivesControl.xaml
    /// </summary>
    public partial class DefaultPrimitivesControl : UserControl
    {
        public DefaultPrimitivesControl()
        {
            InitializeComponent();
        }

        private void OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Senders that are not a ListView, and selections that still hold an item, are
            // ignored.
            if (sender is ListView listView && listView.SelectedItem == null)
            {
                listView.Focus();
            }
        }
    }
}
