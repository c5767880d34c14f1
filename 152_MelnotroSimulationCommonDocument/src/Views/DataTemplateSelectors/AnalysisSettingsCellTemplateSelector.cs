/*
 * Chooses the cell editor template for a DevExpress grid cell from the runtime type of the cell's
 * value. A bool gets the boolean template, an int gets the combo box template, and any other
 * value, including null, gets the text template. The templates are looked up by resource key from
 * the cell's container.
 */
using DevExpress.Xpf.Grid;
using System.Windows;
using System.Windows.Controls;

namespace Melnotro.Simulation.Common.DocumentViews.Views.DataTemplateSelectors;

public class AnalysisSettingsCellTemplateSelector : DataTemplateSelector
{

    #region Finals

    public static readonly string BooleanValueTemplateResourceKey = "BooleanValueTemplate";
    public static readonly string ComboboxValueTemplateResourceKey = "ComboboxValueTemplate";
    public static readonly string TextValueTemplateResourceKey = "TextValueTemplate";

    #endregion

    #region Overrides

    public override DataTemplate SelectTemplate(object item, DependencyObject container)
    {

        // Any item that is not an edit cell, or any container that is not a FrameworkElement,
        // falls back to the default selection.
        if (item is not EditGridCellData cell || container is not FrameworkElement element)
            return base.SelectTemplate(item, container);

        if (cell.Value is bool)
            return element.TryFindResource(BooleanValueTemplateResourceKey) as DataTemplate;
            
        // An int value is shown as a combo box, so an enum-like index gets a list rather than free
        // text.
        if (cell.Value is int)
            return element.TryFindResource(ComboboxValueTemplateResourceKey) as DataTemplate;

        return element.TryFindResource(TextValueTemplateResourceKey) as DataTemplate;
    }

    #endregion
}
