/*
 * Builds a WPF tab that shows result tables. When IsSingleTable holds (no header lines and no
 * second table), the tab holds one table view directly. Otherwise a scroll viewer stacks the
 * header lines as key-value text, with each table that has content in its own titled group box. If
 * that stack ends up empty, null is returned instead of a tab.
 */
using Melnotro;
using Melnotro.Controls.Wpf;
using PDNAnalyzer.WPF.ElementControl.ResultTableComponent;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace PDNAnalyzer.WPF.ViewModel.ResultTables
{
    public static class ResultTableToWPFTabItem
    {
        public static System.Windows.Controls.TabItem ConvertToWPFTabItem(string tabName, List<KeyValuePair<string, string>> header, params ResultTable[] tables)
        {
            // This direct path skips the HaveContent check, so a single table is shown even when
            // it is empty.
            if (IsSingleTable(header, tables))
            {
                return CreateTabWithSingleTable(tabName, tables[0]);
            }

            Melnotro.Controls.Wpf.ScrollViewer scrollViewer = new Melnotro.Controls.Wpf.ScrollViewer();
            scrollViewer.HorizontalScrollBarVisibility = System.Windows.Controls.ScrollBarVisibility.Auto;
            scrollViewer.VerticalScrollBarVisibility = System.Windows.Controls.ScrollBarVisibility.Auto;
            // Wheel scrolling is taken over by the outer viewer; see
            // ScrollViewer_OnPreviewMouseWheel.
            scrollViewer.PreviewMouseWheel += ScrollViewer_OnPreviewMouseWheel;
            ItemsControl itemsControl = new ItemsControl();
            scrollViewer.Content = itemsControl;

            // A null header is treated as an empty list. Each pair becomes one text line, such as
            // "Net: VCC".
            foreach (KeyValuePair<string, string> headerLine in header ?? new List<KeyValuePair<string, string>>())
            {
                Melnotro.Controls.Wpf.TextBlock headerLineTextBlock = new Melnotro.Controls.Wpf.TextBlock();
                headerLineTextBlock.Margin = new Thickness(7);
                headerLineTextBlock.VerticalAlignment = VerticalAlignment.Center;
                headerLineTextBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                headerLineTextBlock.Text = headerLine.Key + ": " + headerLine.Value;
                itemsControl.Items.Add(headerLineTextBlock);
            }

            foreach (ResultTable ft in tables)
            {
                // Tables without content get no group box; each group box is titled with the
                // table's ID.
                if (ft.HaveContent)
                {
                    ResultTableComponent tableView = new ResultTableComponent();
                    (tableView.DataContext as ResultTableComponentViewModel).Init(tableView, ft);
                    GroupBox routingFaultsBox = new GroupBox();
                    routingFaultsBox.Style = GlobalResourceUtil.CommonResourceDictionary["GroupBoxStyle"] as Style;
                    routingFaultsBox.Header = ft.TableID;
                    routingFaultsBox.Content = tableView;
                    routingFaultsBox.Padding = new Thickness(5);
                    routingFaultsBox.Margin = new Thickness(3, 8, 3, 8);
                    itemsControl.Items.Add(routingFaultsBox);
                }
            }

            // This is reached only with no header lines and no table content, since any header
            // line adds an item. Callers get null rather than an empty tab.
            if (itemsControl.Items.Count == 0)
            {
                return null;
            }

            System.Windows.Controls.TabItem tabItem = new System.Windows.Controls.TabItem();
            tabItem.Header = new System.Windows.Controls.TextBlock() { Text = tabName };
            tabItem.Content = scrollViewer;

            return tabItem;
        }

        /// <summary>
        /// Returns false once there is a header line or more than one table; otherwise returns
        /// true.
        /// </summary>
        static bool IsSingleTable(List<KeyValuePair<string, string>> header, params ResultTable[] tables)
        {
            if (header != null && header.Count > 0)
            {
                return false;
            }
            if (tables.Length > 1)
            {
                return false;
            }            
            return true;
        }

        static System.Windows.Controls.TabItem CreateTabWithSingleTable(string tabName, ResultTable table)
        {
            ResultTableComponent tableView = new ResultTableComponent();
            (tableView.DataContext as ResultTableComponentViewModel).Init(tableView, table);
            System.Windows.Controls.TabItem tabItem = new System.Windows.Controls.TabItem();
            tabItem.Header = new System.Windows.Controls.TextBlock() { Text = tabName };
            tabItem.Content = tableView;
            return tabItem;
        }

        /// <summary>
        /// Scrolls the outer viewer by the wheel delta and marks the event handled, so the wheel
        /// moves the whole stacked page instead of being consumed by a nested control. A forward
        /// notch has a positive Delta, for example 120, which lowers the offset by 120 and scrolls
        /// up.
        /// </summary>
        private static void ScrollViewer_OnPreviewMouseWheel(object sender, MouseWheelEventArgs e)
        {
            var scrollViewer = (Melnotro.Controls.Wpf.ScrollViewer)sender;
            scrollViewer.ScrollToVerticalOffset(scrollViewer.VerticalOffset - e.Delta);
            e.Handled = true;
        }
    }
}
