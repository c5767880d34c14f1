/*
 * Code-behind for a results tab that hands itself to its view model whenever the DataContext
 * changes, and lets the Enter key commit text box edits to their bindings at once.
 */
using Melnotro.Controls.Wpf;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using TextBox = System.Windows.Controls.TextBox;

namespace PDNAnalyzer.WPF.ResultTab
{
    public partial class ResultTab : UserControl
    {
        public ResultTab()
        {
            InitializeComponent();
            this.DataContextChanged += ResultTab_DataContextChanged;
        }

        private void ResultTab_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            var viewModel = e.NewValue as ResultTabViewModel;
            if (viewModel != null)
            {
                viewModel.SetView(this);
            }
        }

        /// <summary>
        /// Pushes the TextBox text to its bound source on Enter, so the value commits without the
        /// box losing focus; other keys, and boxes with no binding on Text, do nothing.
        /// </summary>
        private void TextBox_KeyEnterUpdate(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Enter)
            {
                TextBox target = (TextBox)sender;
                DependencyProperty prop = TextBox.TextProperty;

                BindingExpression binding = BindingOperations.GetBindingExpression(target, prop);
                if (binding != null) { binding.UpdateSource(); }
            }
        }

    }
}
