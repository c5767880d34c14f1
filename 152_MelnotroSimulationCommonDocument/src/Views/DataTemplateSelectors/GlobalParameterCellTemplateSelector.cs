namespace Melnotro.Simulation.Common.DocumentViews.Views.DataTemplateSelectors
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;
    using DevExpress.Xpf.Grid;
    using Melnotro.Simulation.Common.DocumentViews.ViewModels.Analysis;

    /// <summary>
    /// Template selector for global parameter grid column cell template.
    /// </summary>
    public class GlobalParameterCellTemplateSelector : DataTemplateSelector
    {
        /// <summary>
        /// Gets or sets brush for normal state of grid cell.
        /// </summary>
        public SolidColorBrush EnabledBrush { get; set; }

        /// <summary>
        /// Gets or sets brush for disabled state of grid cell.
        /// </summary>
        public SolidColorBrush DisabledBrush { get; set; }

        /// <inheritdoc cref="DataTemplateSelector.SelectTemplate(object, DependencyObject)" />
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            // This selector always returns the base result; the call is used only as a hook to
            // style the cells of read-only parameters.
            if (item is EditGridCellData cellData && container is FrameworkElement element &&
                cellData.RowData.Row is GlobalParameterViewModel globalParameter)
            {
                // Enabled state and brush go on the CellsControl that templates the cell's parent
                // panel, not on this cell alone. If the element is not inside such a panel,
                // nothing changes.
                if (element.Parent is BandsCellsPanel bandsCellsPanel && bandsCellsPanel.TemplatedParent is CellsControl cellsControl)
                {
                    cellsControl.IsEnabled = !globalParameter.IsReadOnly;
                    cellsControl.Foreground = globalParameter.IsReadOnly ? this.DisabledBrush : this.EnabledBrush;
                }
            }

            return base.SelectTemplate(item, container);
        }
    }
}
