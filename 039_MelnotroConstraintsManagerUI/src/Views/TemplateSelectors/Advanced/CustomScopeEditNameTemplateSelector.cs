/*
 * Chooses between read-only and editable name templates for grid cells whose row is an
 * AdvancedScopeExpressionModel, shown in a view bound to EditCustomScopeViewModel.
 */
using DevExpress.Xpf.Grid;
using System.Windows;
using System.Windows.Controls;
using Melnotro.ConstraintsManager.UI.Models.Advanced;
using Melnotro.ConstraintsManager.UI.ViewModels.Advanced;


namespace Melnotro.ConstraintsManager.UI.Views.TemplateSelectors.Advanced
{
    public class CustomScopeEditNameTemplateSelector : DataTemplateSelector
    {
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            if (item is GridCellData { RowData.Row: AdvancedScopeExpressionModel dataModel } cell
               && cell.RowData.Row is AdvancedScopeExpressionModel &&
                    cell.View?.DataContext is EditCustomScopeViewModel viewModel)
            {
                // Default rows and selection mode both lock the name. Any other item or view
                // context returns null.
                if (dataModel.IsDefault || viewModel.IsSelectionMode)
                {
                    // The template is looked up from the grid view, not from the cell container.
                    return cell.View.TryFindResource("ReadOnlyNameTemplate") as DataTemplate;
                }

                return cell.View.TryFindResource("EditableNameTemplate") as DataTemplate;
            }

            return null;
        }
    }
}
