/*
 * Keeps grids of parameter rows aligned with the grid holding a splitter. Each container grid
 * registers itself when loaded and is removed when unloaded. Dragging the splitter copies the
 * widths of the parent's first and third columns to every registered container.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace Melnotro.SupplyChain.Views
{
    public partial class Parameters
    {
        private readonly List<Grid> parameterContainers = new List<Grid>();

        public Parameters()
        {
            InitializeComponent();

        }

        private void Splitter_OnDragDelta(object sender, DragDeltaEventArgs e)
        {
            var parent = (sender as GridSplitter).Parent as Grid;

            foreach (var parameterContainer in parameterContainers)
            {
                // Only columns 0 and 2 are copied. Each container needs at least three column
                // definitions.
                parameterContainer.ColumnDefinitions[0].Width = parent.ColumnDefinitions[0].Width;
                parameterContainer.ColumnDefinitions[2].Width = parent.ColumnDefinitions[2].Width;
            }
        }

        private void ParameterContainer_OnLoaded(object sender, RoutedEventArgs e)
        {
            parameterContainers.Add(sender as Grid);
        }

        private void ParameterContainer_OnUnloaded(object sender, RoutedEventArgs e)
        {
           parameterContainers.Remove(sender as Grid);
        }
    }
}
