/*
 * Code-behind for the supplier stock and price user control; its constructor only loads its XAML
 * content.
 */
using System.Windows.Controls;

namespace Melnotro.Edp.Search.Common.View.Views.Common
{
    /// <summary>
    /// Interaction logic for SupplierStockAndPrice.xaml
    /// </summary>
    public partial class SupplierStockAndPrice : UserControl
    {
        public SupplierStockAndPrice()
        {
            InitializeComponent();
        }
    }
}
