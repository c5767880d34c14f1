/*
 * Code-behind for a WPF user control; the constructor only loads the content defined in its XAML.
 */
using System.Windows;
using System.Windows.Controls;

namespace Melnotro.Edp.PartSearch.Views.PartSearch.Compare
{
    /// <summary>
    /// Interaction logic for Compare.xaml
    /// </summary>
    public partial class Compare : UserControl
    {
        public Compare()
        {
            InitializeComponent();
        }
    }
}
