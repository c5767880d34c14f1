/*
 * List view whose rows can be filtered by a bindable SearchText. Each change first resets all
 * realized rows by clearing highlighting on their searchable elements and making them visible.
 * Then, for non-empty text, it highlights matches and collapses the rows that have none.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Melnotro.Controls.Wpf;
using WpfListView = Melnotro.Controls.Wpf.ListView;
using WpfListViewItem = System.Windows.Controls.ListViewItem;
using WpfVisibility = System.Windows.Visibility;

namespace Melnotro.PCB.Dialogs.PrintPreviewDialog.Controls.TreeListViews
{
    public class ListViewEx : WpfListView
    {
        public static readonly DependencyProperty SearchTextProperty =
            DependencyProperty.Register(nameof(SearchText), typeof(string), typeof(ListViewEx),
                new PropertyMetadata(null, OnSearchTextChanged));

        public string SearchText
        {
            get => (string)GetValue(SearchTextProperty);
            set => SetValue(SearchTextProperty, value);
        }

        private static void OnSearchTextChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is ListViewEx listView)
            {
                listView.Search(e.NewValue?.ToString());
            }
        }

        /// <summary>
        /// Returns true in every path, so callers cannot learn from the result whether anything
        /// matched.
        /// </summary>
        public bool Search(string searchText)
        {
            var items = GetListItems();

            // begin filter - clear previous highlighting
            foreach (var item in items)
            {
                List<FrameworkElement> searchableElements = new List<FrameworkElement>();
                // Searchable elements are gathered from each row's visual tree using the
                // PanelProperties searchable marker and child-traversal filter.
                searchableElements.AddRange(item
                    .FindVisualChildren<FrameworkElement>(PanelProperties.ElementSearchable,
                        PanelProperties.AcceptElementChildrenWhileTraversingVisualTree).ToList());
                searchableElements.ClearHighlighting();

                item.Visibility = WpfVisibility.Visible; //make sure it is not collapsed
                // Layout is refreshed after each row is made visible, before the filtering pass
                // walks the rows' visual trees.
                UpdateLayout();
            }

            // A null or empty search text stops here, leaving every realized row visible and
            // without highlighting.
            if (!string.IsNullOrEmpty(searchText))
            {
                //hide the non matching items
                foreach (var item in items)
                {
                    // begin filter - clear previous highlighting
                    List<FrameworkElement> searchableElements = new List<FrameworkElement>();
                    searchableElements.AddRange(item
                        .FindVisualChildren<FrameworkElement>(PanelProperties.ElementSearchable,
                            PanelProperties.AcceptElementChildrenWhileTraversingVisualTree).ToList());
                    searchableElements.ClearHighlighting();

                    //search and highlight
                    var searchResult = searchableElements.FilterWithHighlight(searchText);

                    // A row with no matching element is collapsed, while rows with at least one
                    // match stay visible with those matches highlighted.
                    if (searchResult.Count == 0)
                    {
                        item.Visibility = WpfVisibility.Collapsed;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Only items with a generated container are returned. Under virtualization, items not yet
        /// realized are skipped, so they are neither reset nor filtered.
        /// </summary>
        private List<UIElement> GetListItems()
        {
            var result = new List<UIElement>();
            foreach (var item in Items)
            {
                if (ItemContainerGenerator.ContainerFromItem(item) is UIElement container)
                {
                    result.Add(container);
                }
            }

            return result;
        }
    }
}
