/*
 * Code-behind for the lifecycle status user control; its constructor only loads the XAML content.
 */
using System.Windows.Controls;

namespace Melnotro.Edp.Search.Common.View.Views.Common
{
    /// <summary>
    /// Interaction logic for LifecycleStatus.xaml
    /// </summary>
    public partial class LifecycleStatus : UserControl
    {
        public LifecycleStatus()
        {
            InitializeComponent();
        }
    }
}
