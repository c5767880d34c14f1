/*
 * Code-behind for a WPF user control; its constructor only loads the layout defined in its XAML.
 */
using System.Windows;
using System.Windows.Controls;

namespace Melnotro.Edp.PartSearch.Views.PartChoice.IPP
{
    /// <summary>
    /// Interaction logic for PartChoiceList_IPP.xaml
    /// </summary>
    public partial class PartChoiceList_IPP : UserControl
    {
        public PartChoiceList_IPP()
        {
            InitializeComponent();
        }
    }
}
