/*
 * Hosts the quick search panel. It binds to the view model it is given, or to a new one, and hands
 * itself back to it.
 */
using System.Windows.Controls;
using Plugins.AdvancedSearch.Wpf.ViewModels;

namespace Plugins.AdvancedSearch.Wpf.Views
{
    public partial class QuickSearchView : UserControl
    {
        public QuickSearchView(QuickSearchViewModel viewModel = null)
        {
            ViewModel = viewModel ?? new QuickSearchViewModel();
            DataContext = ViewModel;
            this.InitializeComponent();
            // Lets the view model reach the control that displays it.
            ViewModel.ViewContent = this;
        }

        public QuickSearchViewModel ViewModel { get; }
    }
}
