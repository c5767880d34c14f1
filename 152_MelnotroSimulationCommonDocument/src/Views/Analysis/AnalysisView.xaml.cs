/*
 * Keeps keyboard focus on the right output expression text box in the analysis view. When the view
 * model holds a newly added expression, the matching text box takes focus as it loads. When the
 * expression dialog closes, the text box bound to that expression is found in the visual tree and
 * focused. Before an add action, the view model is told which expression currently has focus. Plot
 * drop-down closings go to the expression, and when it asks, the plot totals are updated.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Melnotro.Controls.Wpf;
using Melnotro.Simulation.Common.DocumentViews.ViewModels.Analysis;

namespace Melnotro.Simulation.Common.DocumentViews.Views.Analysis
{
    public partial class AnalysisView : UserControl
    {
        public AnalysisView()
        {
            InitializeComponent();
            Loaded += OnLoaded;
        }

        private AnalysisViewModel AnalysisViewModel => DataContext as AnalysisViewModel;

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            // Subscribe to output expression dialog event, so that we can focus the expression textbox on dialog close
            if (AnalysisViewModel != null)
            {
                // Removing the handler first keeps a single subscription if Loaded fires more than
                // once for this view.
                AnalysisViewModel.OutputExpressionDialogClosed -= OnOutputExpressionDialogClosed;
                AnalysisViewModel.OutputExpressionDialogClosed += OnOutputExpressionDialogClosed;
            }
        }

        private void OnOutputExpressionTextBoxLoaded(object sender, RoutedEventArgs e)
        {
            if (AnalysisViewModel?.LastAddedOutputExpression == null)
            {
                return;
            }

            // Only the text box bound to the last added expression takes focus. Clearing the
            // reference afterwards stops later loads of that text box from taking focus again.
            if (sender is Melnotro.Controls.Wpf.TextBox textBox && textBox.DataContext == AnalysisViewModel.LastAddedOutputExpression)
            {
                FocusTextBox(textBox);

                AnalysisViewModel.LastAddedOutputExpression = null;
            }
        }

        private void OnAddOutputExpressionPreviewAction(object sender, System.EventArgs e)
        {
            // Track the output expression that is about to modified
            OutputExpressionViewModel outputExpressionViewModel = (FocusManager.GetFocusedElement(FocusManager.GetFocusScope(this)) as FrameworkElement)?.DataContext as OutputExpressionViewModel;
            // A null expression is passed when the focused element is not a FrameworkElement or
            // its DataContext is not an output expression.
            AnalysisViewModel?.SetActiveOutputExpression(outputExpressionViewModel);
        }

        private void OnOutputExpressionDialogClosed(object sender, System.EventArgs e)
        {
            if (sender is OutputExpressionViewModel outputExpressionViewModel)
            {
                // Find textbox of the output expression and focus it
                Melnotro.Controls.Wpf.TextBox textbox = this.FindVisualChildren<Melnotro.Controls.Wpf.TextBox>(x => x.DataContext == outputExpressionViewModel, _ => true)?.FirstOrDefault();
                // No text box is found when none in the visual tree is bound to that expression;
                // focus is then left as it was.
                if (textbox != null)
                {
                    FocusTextBox(textbox);
                }
            }
        }
        private void FocusTextBox(Melnotro.Controls.Wpf.TextBox textBox)
        {
            // Logical focus in the scope is set as well as keyboard focus, so the scope remembers
            // this text box as its focused element.
            FocusManager.SetFocusedElement(FocusManager.GetFocusScope(this), textBox);
            Keyboard.Focus(textBox);
        }

        private void OnOutputExpressionComboBoxDropDownClosed(object sender, System.EventArgs e)
        {
            if (sender is Melnotro.Controls.Wpf.ComboBox comboBoxControl)
            {
                OutputExpressionViewModel vm = comboBoxControl.DataContext as OutputExpressionViewModel;
                if (vm != null)
                {
                    vm.OnPlotDropDownClosed(out bool valueSection);
                    // Total plots are recalculated only when OnPlotDropDownClosed sets its out
                    // flag.
                    if (valueSection)
                    {
                        AnalysisViewModel?.UpdateOutputExpressionsTotalPlots(vm);
                    }
                }
            }
        }
    }
}
