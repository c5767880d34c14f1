/*
 * Code-behind for a user control whose context-menu handlers bulk-set the Accepted flag on design
 * change rows of its grid. Check all and clear all walk the grid's whole items source, while check
 * selected and clear selected walk only the selected items. In every case, rows of other types are
 * skipped and rows marked read-only keep their current value.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System;
using Melnotro.Melmedex.Collaboration.Contracts;
using Melnotro.Melmedex.Collaboration.Core;

namespace Melnotro.Melmedex.Collaboration.Platform.WpfViews
{
    /// <summary>
    /// Interaction logic for Panel.xaml
    /// </summary>
    public partial class Panel : UserControl
    {
        public Panel()
        {
            InitializeComponent();
        }

        private void MenuItemCheckAll_Click(object sender, RoutedEventArgs e)
        {
            // A null or non-enumerable items source leaves nothing to change, so the handler
            // returns.
            if (ChangesGrid.Grid.ItemsSource is not System.Collections.IEnumerable items)
            {
                return;
            }

            // The lambda filters lazily to editable change rows and writes the given value to
            // each. It is invoked once below with true, so every editable row in the source
            // becomes accepted.
            Action<bool> setAcceptedForEnabledItems = v =>
            {
                var itemsToSetAccepted = items
                    .OfType<Designer.Mechatronic.Contracts.Design.Changes.DesignChangeItemsViewModel>()
                    .Where(iter => !iter.IsReadonly);
                foreach (var item in itemsToSetAccepted)
                {
                    item.Accepted = v;
                }
            };

            setAcceptedForEnabledItems(true);
        }

        private void MenuItemClearAll_Click(object sender, RoutedEventArgs e)
        {
            if (ChangesGrid.Grid.ItemsSource is not System.Collections.IEnumerable items)
            {
                return;
            }

            // Same filter as check all, invoked with false to clear acceptance on every editable
            // row.
            Action<bool> setAcceptedForEnabledItems = v =>
            {
                var itemsToSetAccepted = items
                    .OfType<Designer.Mechatronic.Contracts.Design.Changes.DesignChangeItemsViewModel>()
                    .Where(iter => !iter.IsReadonly);
                foreach (var item in itemsToSetAccepted)
                {
                    item.Accepted = v;
                }
            };

            setAcceptedForEnabledItems(false);
        }

        private void MenuItemCheckSelected_Click(object sender, RoutedEventArgs e)
        {
            // Only the current selection is touched; a null selection collection ends the handler.
            if (ChangesGrid.Grid.SelectedItems == null)
            {
                return;
            }

            foreach (var item in ChangesGrid.Grid.SelectedItems
                .OfType<Designer.Mechatronic.Contracts.Design.Changes.DesignChangeItemsViewModel>())
            {
                if (!item.IsReadonly)
                {
                    item.Accepted = true;
                }
            }
        }

        private void MenuItemClearSelected_Click(object sender, RoutedEventArgs e)
        {
            if (ChangesGrid.Grid.SelectedItems == null)
            {
                return;
            }

            foreach (var item in ChangesGrid.Grid.SelectedItems
                .OfType<Designer.Mechatronic.Contracts.Design.Changes.DesignChangeItemsViewModel>())
            {
                if(!item.IsReadonly)
                {
                    item.Accepted = false;
                }
            }
        }
    }
}
