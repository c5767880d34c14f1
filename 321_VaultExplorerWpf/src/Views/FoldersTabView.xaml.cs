/*
 * Code-behind for the folders tab view. It loads its markup and returns itself as the IView
 * content.
 */
using System.Windows;
using System.Windows.Controls;
using VaultExplorer.Common.Interfaces;

namespace VaultExplorer.Wpf.Views
{
    /// <summary>
    /// Interaction logic for FoldersTabView.xaml
    /// </summary>
    public partial class FoldersTabView : UserControl, IView
    {
        public FoldersTabView()
        {
            InitializeComponent();
        }

        public object ViewContent => this;
    }
}
