/*
 * Code-behind that only builds this control from its XAML markup and holds no state or logic of
 * its own.
 */
using System.Windows;
using System.Windows.Controls;

namespace Melnotro.Edp.ComponentSearch.View.Views
{
    /// <summary>
    /// Interaction logic for ManufacturerPart.xaml
    /// </summary>
    public partial class ManufacturerPart : UserControl
    {
        public ManufacturerPart()
        {
            InitializeComponent();
        }
    }
}
