/*
 * Chooses the name-cell template in the design constraints grid from the row model. The checks run
 * in order, the first match wins, and anything unmatched gets the editable template.
 */
using Melnotro.ConstraintsManager.UI.Models.Design;
using DevExpress.Xpf.Grid;
using System.Windows;
using System.Windows.Controls;


namespace Melnotro.ConstraintsManager.UI.Views.TemplateSelectors
{
    public class DesignNameCellTemplateSelector : DataTemplateSelector
    {
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            var element = container as FrameworkElement;

            // Only read-only empty rows take the custom template. Writable empty rows go on to the
            // later checks.
            if (item is GridCellData { RowData.Row: EmptyDesignConstraintModel dataModel } && dataModel.IsReadOnly)
            {
                return element?.TryFindResource("CustomCellTemplate") as DataTemplate;
            }

            if (item is GridCellData { RowData.Row: DefaultDesignConstraintModel})
            {
                return element?.TryFindResource("DefaultReadOnlyNameCellTemplate") as DataTemplate;
            }

            // A DesignConstraintModel that is neither custom nor default gets the non-editable
            // template.
            if (item is GridCellData{ RowData: {Row: DesignConstraintModel { IsCustomModel: false, IsDefault: false }}})
            {
                return element?.TryFindResource("NotEditableNameCellTemplate") as DataTemplate;
            }

            return element?.TryFindResource("EditableNameCellTemplate") as DataTemplate;
        }
    }
}
