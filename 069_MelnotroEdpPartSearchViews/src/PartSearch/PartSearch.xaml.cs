/*
 * Code-behind for the part search control. When its data context becomes a view model that allows
 * drag and drop, it initializes the model's drag-drop manager with this control. Its input handler
 * accepts digits only.
 */
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Melnotro.Edp.PartSearch.Views.PartSearch
{

	/// <summary>
	/// Interaction logic for PartSearch.xaml
	/// </summary>
	public partial class PartSearch : UserControl
	{
        /// <summary>
        /// The pattern matches only strings made of the digits 0 to 9, including the empty string.
        /// </summary>
        private static readonly Regex NumericRegex = new Regex("^[0-9]*$");

        public PartSearch()
        {
            InitializeComponent();
        }

        private void PartSearch_OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (e.NewValue is ViewModels.PartSearchViewModel viewModel && viewModel.IsDragDropAllowed)
            {
                viewModel.DragDropManager.Initialize(this);
            }
        }


        private void NumericInputTextValidation(object sender, TextCompositionEventArgs e)
        {
                // Setting Handled to true cancels the typed text, so any character other than a
                // digit is never inserted.
                e.Handled = !NumericRegex.IsMatch(e.Text);
        }
	}
}
