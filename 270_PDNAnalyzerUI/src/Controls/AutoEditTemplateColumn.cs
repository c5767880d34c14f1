/*
 * Attaches a StartEditSelectedCellBehavior to each cell the column generates, then lets the base
 * template column build that cell's display element.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interactivity;
using PDNAnalyzer.UI.Behaviors;

namespace PDNAnalyzer.UI.Controls;

public class AutoEditTemplateColumn : DataGridTemplateColumn
{
    protected override FrameworkElement GenerateElement(DataGridCell cell, object dataItem)
    {
        Interaction.GetBehaviors(cell).Add(new StartEditSelectedCellBehavior());

        return base.GenerateElement(cell, dataItem);
    }

}
