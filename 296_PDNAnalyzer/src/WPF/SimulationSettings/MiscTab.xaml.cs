/*
 * Code-behind for the miscellaneous tab view that only loads its XAML-defined content.
 */
using System.Windows;
using System.Windows.Controls;

namespace PDNAnalyzer.WPF.SimulationSettings
{
    public partial class MiscTab : UserControl
    {
        public MiscTab()
        {
            this.InitializeComponent();
        }
    }
}
