using System.Windows;

namespace PDNAnalyzer.WPF.ElementControl.ResultTableComponent
{
    /// <summary>
    /// The result table's cell templates (no file of this part held this class; written from its
    /// callers): the header's and the content cells' templates, from the table view's resources.
    /// </summary>
    internal static class Resources
    {
        public static DataTemplate ResultTableHeaderCellDataTemplate(FrameworkElement view)
        {
            return (DataTemplate)view.FindResource("ResultTableHeaderCellDataTemplate");
        }

        public static DataTemplate ResultTableCellDataTemplate(FrameworkElement view)
        {
            return (DataTemplate)view.FindResource("ResultTableCellDataTemplate");
        }
    }
}
