/*
 * Code-behind that only loads the merge control's XAML layout, with no other logic.
 */
using System.Windows.Controls;

namespace Melnotro.Edp.ComponentSearch.View.Views.Settings
{
    public partial class ComponentTypesMergeControl : UserControl
    {
        public ComponentTypesMergeControl()
        {
            InitializeComponent();
        }
    }
}
