/*
 * Code-behind that only loads this control's XAML layout and adds no behaviour of its own.
 */
using System.Windows.Controls;

namespace Melnotro.Edp.ComponentSearch.View.Views
{
    /// <summary>
    /// Interaction logic for ManufacturerParts.xaml
    /// </summary>
    public partial class ManufacturerParts : UserControl
    {
        public ManufacturerParts()
        {
            InitializeComponent();
        }
    }
}
