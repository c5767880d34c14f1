/*
 * Code-behind for the options grid control that trims the grid's column header context menu.
 */
using DevExpress.Xpf.Bars;
using DevExpress.Xpf.Grid;
using System.Windows.Controls;

namespace Melnotro.InternalOptions.Service.View
{
    /// <summary>
    /// Interaction logic for InternalOptionCollectionViewControl.xaml
    /// </summary>
    public partial class InternalOptionCollectionViewControl : UserControl
    {
        public InternalOptionCollectionViewControl()
        {
            InitializeComponent();
        }

        private void OnShowGridMenu(object sender, GridMenuEventArgs e)
        {
            // Only column header menus are changed: the default items are cleared, then the column
            // chooser and grouping items are removed by name.
            if (e.MenuType != GridMenuType.Column)
                return;

            e.Customizations?.Clear();

            e.Customizations?.Add(new RemoveBarItemAndLinkAction { ItemName = "ItemColumnChooser" });
            e.Customizations?.Add(new RemoveBarItemAndLinkAction { ItemName = "ItemGroupBox" });
            e.Customizations?.Add(new RemoveBarItemAndLinkAction { ItemName = "ItemGroupColumn" });
        }
    }
}
