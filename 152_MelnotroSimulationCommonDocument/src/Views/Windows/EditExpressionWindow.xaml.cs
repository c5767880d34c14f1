/*
 * Drives a dialog that edits an expression in an X and a Y text box, inserting clicked wave or
 * function names into the active one. The view model decides which box is active and where the
 * caret goes after each insert. This window passes it the caret position before the change, then
 * refocuses the active box and places the caret.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Melnotro.Controls.Wpf;
using Melnotro.Simulation.Common.DocumentViews.ViewModels.Analysis;

namespace Melnotro.Simulation.Common.DocumentViews.Views.Windows
{
    public partial class EditExpressionWindow : Melnotro.Controls.Wpf.Window
    {
        private readonly AddExpressionWindowViewModel viewModel;

        private Melnotro.Controls.Wpf.TextBox ActiveExpressionEdit
        {
            // Both the caret read before an insert and the focus given after it use the box that
            // IsExpressionXActive selects.
            get { return viewModel.IsExpressionXActive ? ExpressionXEdit : ExpressionYEdit; }
        }

        public EditExpressionWindow(AddExpressionWindowViewModel viewModel)
        {
            InitializeComponent();
            this.DataContext = viewModel;
            this.viewModel = viewModel;
        }

        private void OnWaveClicked(object sender, MouseButtonEventArgs e)
        {
            // wave is null when the sender is not a ListViewItem with string content, and it is
            // passed on to the view model as it is.
            string wave = (sender as ListViewItem)?.Content as string;
            // SelectionStart is read before the view model changes the text, so the insert is
            // placed at the caret as the user left it.
            int selectionStart = ActiveExpressionEdit.SelectionStart;
            viewModel.OnWaveClicked(wave, selectionStart);

            SelectExpression();
        }

        private void OnFunctionClicked(object sender, MouseButtonEventArgs e)
        {
            string function = (sender as ListViewItem)?.Content as string;
            int selectionStart = ActiveExpressionEdit.SelectionStart;
            viewModel.OnFunctionClicked(function, selectionStart);

            SelectExpression();
        }

        private void OnExpressionIsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // We need the expression textbox to get focused (whether X or Y) when the dialog is invisible at first and
            // then becomes visible
            if ((bool)e.NewValue)
            {
                SelectExpression();
            }
        }

        private void OnCreateButtonClick(object sender, RoutedEventArgs e)
        {
            // Custom implementation of DialogResult due to override of this property by borderless Melnotro.Controls.Wpf.Window 
            DialogResult = true;
        }

        private void SelectExpression()
        {
            ActiveExpressionEdit.Focus();
            // A zero-length selection at the view model's cursor position places the caret there
            // without selecting any text.
            ActiveExpressionEdit.Select(viewModel.GetCursorPos(), 0);
        }
    }
}
