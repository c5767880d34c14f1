/*
 * Code-behind for the full details header user control; its constructor only loads its XAML
 * content.
 */
using System.Windows.Controls;

namespace Melnotro.Edp.Search.Common.View.Views.Details
{
    /// <summary>
    /// Interaction logic for FullDetailsHeaderData.xaml
    /// </summary>
    public partial class FullDetailsHeaderData : UserControl
    {
        public FullDetailsHeaderData()
        {
            InitializeComponent();
        }
    }
}
