/*
 * Chooses the template for a rule grid cell from the column's ColumnViewModel and the row model.
 * Keys are an identifier plus CellTemplate, resolved through the shared application-resource
 * cache. The checks run in order and the first match wins: empty advanced rows, then the Name
 * column, then custom rows, then managed advanced scopes, and last a template named after the
 * column Id.
 */
using Melnotro.ConstraintsManager.Abstractions.DataModel;
using Melnotro.ConstraintsManager.UI.Models;
using Melnotro.ConstraintsManager.UI.Models.Advanced;
using Melnotro.ConstraintsManager.UI.Models.Design;
using Melnotro.ConstraintsManager.UI.ViewModels.GridColumns;

namespace Melnotro.ConstraintsManager.UI.Views.TemplateSelectors
{
    using DevExpress.Xpf.Grid;
    using System.Windows;
    using System.Windows.Controls;

    public class RuleCellTemplateSelector : BaseDataTemplateSelector
    {
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            // Items without a ColumnViewModel on their column get null before any row check runs.
            if (item is not GridColumnData { Column.DataContext: ColumnViewModel column })
            {
                return null;
            }

            // Empty advanced rows use the Custom template in every column, Name included.
            if (item is GridCellData { RowData.Row: EmptyAdvancedConstraintModel})
            {
                return TryGetDataTemplate(GetResourceName("Custom"));
            }
         
            if (column.Id == "Name")
            {
                if (item is GridCellData { RowData.Row: DesignConstraintModel designModel })
                {
                    return GetDesignConstraintsNameCellTemplate(designModel, column);
                }

                if (item is GridCellData {RowData.Row: AdvancedConstraintModel})
                {
                    return TryGetDataTemplate(GetResourceName("AdvancedName"));
                }

                // Name cells of other row types fall back to NameCellTemplate.
                return TryGetDataTemplate(GetResourceName(column.Id));
            }
            if (item is GridCellData { RowData.Row: ConstraintModel { IsCustomModel: true } })
            {
                return TryGetDataTemplate(GetResourceName("Custom"));
            }
            
            if (item is GridCellData { RowData.Row: AdvancedConstraintModel { IsManaged: true } })
            {
                // Managed advanced rows swap only the FromScope and ToScope columns to
                // ManagedScopeCellTemplate. Their other columns use the column Id.
                if (column.Id is "FromScope" or "ToScope")
                {
                    return TryGetDataTemplate(GetResourceName("ManagedScope"));
                }
            }

            return TryGetDataTemplate(GetResourceName(column.Id));
        }

        /// <summary>
        /// Non-root design rows use ChildNameCellTemplate. For root rows, a group class type other
        /// than UnconnectedPinClassName gives EditableNameCellTemplate, while
        /// UnconnectedPinClassName keeps the plain NameCellTemplate.
        /// </summary>
        private DataTemplate GetDesignConstraintsNameCellTemplate(DesignConstraintModel designModel, ColumnViewModel column)
        {
            if (!designModel.IsRoot)
            {
                return TryGetDataTemplate(GetResourceName("ChildName"));
            }

            var nameTemplate =  designModel.ConstraintsType.ConstraintsGroup.ClassType != ScopeGroupType.UnconnectedPinClassName
                ? $"Editable{GetResourceName(column.Id)}"
                : this.GetResourceName(column.Id);
            return TryGetDataTemplate(nameTemplate);
        }

        private string GetResourceName(string name)
        {
            return name + "CellTemplate";
        }
    }
}
