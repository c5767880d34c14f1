/*
 * Code-behind for the footprints comparison user control; its constructor only loads its XAML
 * content.
 */
using System.Windows.Controls;

namespace Melnotro.Edp.Search.Common.View.Views.Details.Compare
{
    /// <summary>
    /// Interaction logic for FootprintsCompare.xaml
    /// </summary>
    public partial class FootprintsCompare : UserControl
    {
        public FootprintsCompare()
        {
            InitializeComponent();
        }
    }
}
