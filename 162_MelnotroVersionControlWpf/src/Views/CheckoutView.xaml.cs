/*
 * Code-behind for the checkout dialog content: a UserControl that loads its markup and is exposed
 * as ICheckoutView, which the bootstrapper maps to this class.
 */
using System.Windows.Controls;
using Melnotro.VersionControl.Contracts.Interfaces.Views;

namespace Melnotro.VersionControl.Wpf.Views
{
    /// <summary>
    /// Interaction logic for CheckoutView.xaml
    /// </summary>
    public partial class CheckoutView : UserControl, ICheckoutView
    {
        #region  ---Constructors and desctructors---

        public CheckoutView()
        {
            InitializeComponent();
        }

        #endregion
    }
}
