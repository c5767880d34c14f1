/*
 * Code-behind for the IPP supply-chain panel; it loads its XAML and returns itself through
 * ISupplyChainWpfView.View as the hosted control.
 */
using System.Windows.Controls;

using Melnotro.Edp.PartSearch.Interfaces.SupplyChain;

namespace Melnotro.Edp.PartSearch.Views.SupplyChain.Views
{
    public partial class SupplyChainView_IPP : UserControl, ISupplyChainWpfView
    {
        public SupplyChainView_IPP()
        {
            InitializeComponent();
        }

        public UserControl View => this;
    }
}
