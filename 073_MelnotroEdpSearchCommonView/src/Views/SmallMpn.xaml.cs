using System.Windows.Controls;

namespace Melnotro.Edp.Search.Common.View.Views
{
    /// <summary>
    /// Interaction logic for SmallMpn.xaml
    /// </summary>
    public partial class SmallMpn : UserControl
    {
        public SmallMpn()
        {

            // All content is declared in XAML.
            this.InitializeComponent();
        }
    }
}
