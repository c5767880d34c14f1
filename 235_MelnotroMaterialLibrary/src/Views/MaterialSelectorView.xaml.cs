/*
 * Code-behind for the material selection dialog. Ok is enabled only while the grid has a selected
 * entity id, and the window's closing event is forwarded to the grid.
 */
using System.Windows;
using System.Windows.Input;

using Melnotro.Infrastructure.Wpf;
using Melnotro.Infrastructure.Wpf.Windows;

namespace Melnotro.MaterialLibrary.Views
{
    public partial class  MaterialSelectorView: DIView
    {
        public MaterialSelectorView()
        {
            InitializeComponent();
        }

        private void OnCommandCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            if (e.Command == Infrastructure.Wpf.Commands.DialogCommands.Ok)
            {
                // With no row selected the id has no value, so Ok stays disabled.
                e.CanExecute = EntityGrid.SelectedEntityId.HasValue;
                e.Handled = true;
            }
        }

        private void OnCommandExecuted(object sender, ExecutedRoutedEventArgs e)
        {
        }

        private void OnWindowClosing(object sender, RoutedEventArgs e)
        {
            EntityGrid.RaiseEvent(e);
        }
    }
}
