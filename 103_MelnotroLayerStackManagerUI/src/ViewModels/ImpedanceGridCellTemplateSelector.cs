/*
 * Picks a cell template by resource name for the impedance grid. Rows backed by a
 * TransmissionLineViewModel that can carry signals get the "ImpedanceGrid" + field name +
 * "CellTemplate" template for every column, plating-only rows get it just for the IsEnabled
 * column, and all other cells get the empty-cell template.
 */
using System.Windows;
using System.Windows.Controls;
using DevExpress.Xpf.Grid;

namespace Melnotro.LayerStackManager.UI.ViewModels
{
    public class ImpedanceGridCellTemplateSelector : DataTemplateSelector
    {
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            var templateName = "ImpedanceGridEmtyCellTemplate";
            var gridCellData = item as EditGridCellData;

            // Use signal/plating templates only for appropriate rows
            var row = gridCellData?.RowData?.Row as TransmissionLineViewModel;
            if (row != null)
            {
                // For example, a signal row in a Width column resolves to
                // "ImpedanceGridWidthCellTemplate".
                if (row.CanUseForSignal || (row.CanUseForSignalPlating && gridCellData.Column.FieldName == "IsEnabled"))
                    templateName = "ImpedanceGrid" + gridCellData.Column.FieldName + "CellTemplate";
            }

            // Get template from application resources by template name
            return (DataTemplate)Application.Current.FindResource(templateName);
        }
    }
}
