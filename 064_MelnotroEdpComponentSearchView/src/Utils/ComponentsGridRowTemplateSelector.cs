/*
 * Selects a grid row template, giving a dedicated template only to the row marked as last and
 * leaving every other row to the default.
 */
using System.Windows;
using System.Windows.Controls;
using DevExpress.Xpf.Grid;
using Melnotro.Edp.ComponentSearch.View.ViewModels;

namespace Melnotro.Edp.ComponentSearch.View.Utils
{
    public class ComponentsGridRowTemplateSelector : DataTemplateSelector
    {
        public DataTemplate LastRowTemplate { get; set; }

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            if (item is RowData rowData)
            {
                // Matches only when the row's data object implements IGridRow and reports
                // IsLastRow as true.
                if (rowData.Row is IGridRow { IsLastRow: true })
                {
                    return LastRowTemplate;
                }
            }

            // Returning null leaves the template choice to the control's default.
            return null;
        }
    }
}
