/*
 * A WPF user control that meets the IView contract by returning itself as its view content.
 */
using System.Windows.Controls;
using VaultExplorer.Common.Interfaces;

namespace Plugins.AdvancedSearch.Wpf.Views
{
    public partial class GenericSearchView : UserControl, IView
    {
        public GenericSearchView()
        {
            InitializeComponent();
        }

        public object ViewContent
        {
            get
            {
                return this;
            }
        }
    }
}
