/*
 * Code-behind that only loads the address bar markup; unlike the dialog views it implements no
 * view interface.
 */
using System.Windows.Controls;

namespace Melnotro.VersionControl.Wpf.Views
{
    public partial class AddressBarView : UserControl
    {
        #region  ---Constructors and desctructors---

        public AddressBarView()
        {
            InitializeComponent();
        }
        #endregion
    }
}
