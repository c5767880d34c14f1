/*
 * Code-behind for the main editor view. It takes the main view model as its data context, sends
 * the standard Undo and Redo commands to the view model's command proxy by name, and registers
 * help widget points for the Advanced and Design views. On unload it detaches itself, clears the
 * bindings and help steps, unloads the view model's data and drops the data context.
 */
using Melnotro.ConstraintsManager.UI.ViewModels;
using System.Windows;
using System.Windows.Input;
using Melnotro.ConstraintsManager.UI.Models;
using Melnotro.ConstraintsManager.UI.Models.Constraint;

namespace Melnotro.ConstraintsManager.UI.Views
{
    /// <summary>
    /// Логика взаимодействия для MainDocumentEditorView.xaml
    /// </summary>
    public partial class MainDocumentEditorView
    {
        public MainDocumentEditorView(IMainViewModel mainViewModel)
        {
            // The ViewModel property reads DataContext back, so DataContext must be set before the
            // help registration below.
            DataContext = mainViewModel;
            InitializeComponent();
            Unloaded += OnViewUnloaded;

            CommandBindings.Add(new CommandBinding(ApplicationCommands.Redo, OnRedo, OnCanRedo));
            CommandBindings.Add(new CommandBinding(ApplicationCommands.Undo, OnUndo, OnCanUndo));

            if (ViewModel?.HelpWidgetService != null)
            {
                ViewModel.HelpWidgetService.RegisterStep(ConstraintsViewType.Advanced, HelpWidget, new Point(565, 10));
                ViewModel.HelpWidgetService.RegisterStep(ConstraintsViewType.Design, HelpWidget, new Point(120, 110));
            }
        }

        private void OnViewUnloaded(object sender, RoutedEventArgs e)
        {
            // The handler removes itself, so this cleanup runs at most once per view instance.
            Unloaded -= OnViewUnloaded;
            CommandBindings.Clear();
            ViewModel.HelpWidgetService?.ClearSteps();
            ViewModel.UnloadData();
            // DataContext is cleared last because ViewModel reads it. After this line, ViewModel
            // returns null.
            DataContext = null;
        }

        private void OnCanUndo(object sender, CanExecuteRoutedEventArgs e)
        {
            // Without a command proxy, Undo is reported as not available.
            e.CanExecute = ViewModel.CommandProxy?.CanExecuteCommand("Undo") ?? false;
        }

        private void OnUndo(object sender, ExecutedRoutedEventArgs e)
        {
            ViewModel.CommandProxy?.ExecuteCommand("Undo");
            e.Handled = true;
        }
        private void OnRedo(object sender, ExecutedRoutedEventArgs e)
        {
            ViewModel.CommandProxy?.ExecuteCommand("Redo");
            e.Handled = true;
        }

        private void OnCanRedo(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = ViewModel.CommandProxy?.CanExecuteCommand("Redo") ?? false;
        }

        /// <summary>
        /// Null whenever DataContext is not an IMainViewModel, including after unload.
        /// </summary>
        private IMainViewModel ViewModel => DataContext as IMainViewModel;
        private void OnHelpLayoutClick(object sender, MouseButtonEventArgs e)
        {
            var pos = e.GetPosition((IInputElement)sender);
            var hit = System.Windows.Media.VisualTreeHelper.HitTest(this, pos);
            // Only a click that lands on WidgetLayout itself, and not on a child drawn above it,
            // hides the help widget.
            if (hit != null && hit.VisualHit == WidgetLayout)
            {
                ViewModel?.HelpWidgetService?.HideHelpWidget();
            }
        }
    }
}
