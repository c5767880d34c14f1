/*
 * Chooses the grid row template: rows whose data is an IGridItem marked IsLastRow get
 * LastRowTemplate, and every other row gets null.
 */
using System.Windows;
using System.Windows.Controls;
using DevExpress.Xpf.Grid;
using Plugins.FolderAspects.FlexibleBrowseItems.Wpf.ViewModels;

namespace Plugins.FolderAspects.FlexibleBrowseItems.Wpf.Views
{
    public class GridRowTemplateSelector : DataTemplateSelector
    {
        public DataTemplate LastRowTemplate { get; set; }

        /// <summary>
        /// Gets the last row template when the item is the last grid row.</summary>
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            // The direct cast throws InvalidCastException for anything other than RowData, while a
            // null item passes through and returns null.
            RowData rowData = (RowData)item;

            if (rowData != null)
            {
                if (!(rowData.Row is IGridItem row))
                {
                    return null;
                }

                if (row.IsLastRow)
                {
                    return LastRowTemplate;
                }
            }

            return null;
        }
    }
}
