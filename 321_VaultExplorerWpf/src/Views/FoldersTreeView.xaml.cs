/*
 * Code-behind for the folders tree view. The constructor only loads the markup defined in XAML.
 */
using System.Windows;
using System.Windows.Controls;
using VaultExplorer.Common.Interfaces;

namespace VaultExplorer.Wpf.Views
{
    /// <summary>
    /// Interaction logic for FoldersTreeView.xaml
    /// </summary>
    public partial class FoldersTreeView : UserControl
    {
        public FoldersTreeView()
        {
            InitializeComponent();
        }
    }
}
