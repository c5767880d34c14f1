/*
 * Code-behind for the symbols comparison user control; its constructor only loads the XAML
 * content.
 */
using System.Windows.Controls;

namespace Melnotro.Edp.Search.Common.View.Views.Details.Compare
{
    /// <summary>
    /// Interaction logic for SymbolsCompare.xaml
    /// </summary>
    public partial class SymbolsCompare : UserControl
    {
        public SymbolsCompare()
        {
            InitializeComponent();
        }
    }
}
