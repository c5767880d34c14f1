/*
 * Code-behind for the history navigation view. Its constructor only loads the XAML markup.
 */
using System.Windows;
using System.Windows.Controls;

namespace VaultExplorer.Wpf.Views
{
    /// <summary>
    /// Interaction logic for HistoryNavigationView.xaml
    /// </summary>
    public partial class HistoryNavigationView : UserControl
    {
        public HistoryNavigationView()
        {
            InitializeComponent();
        }
    }
}
