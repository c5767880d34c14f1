/*
 * Code-behind for a user control whose only logic is loading its XAML.
 */
using System.Windows.Controls;

namespace Melnotro.Edp.Search.Common.View.Views
{
    /// <summary>
    /// Interaction logic for FixedContentArea.xaml
    /// </summary>
    public partial class FixedContentArea : UserControl
    {
        public FixedContentArea()
        {

            this.InitializeComponent();
        }
    }
}
