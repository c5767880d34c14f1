/*
 * Code-behind for a WPF user control. Its constructor only calls InitializeComponent to build the
 * layout defined in the XAML, and it adds no other logic.
 */
using Melnotro.Edp.PartSearch.Views.Common;

namespace Melnotro.Edp.PartSearch.Views.PartChoice
{
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for PartChoiceListEditor.xaml
    /// </summary>
    public partial class PartChoiceListEditor : UserControl
    {
        public PartChoiceListEditor()
        {
            this.InitializeComponent();
        }
    }
}
