/*
 * Code-behind for the limits tab view that only loads its XAML-defined content.
 */
using System.Windows;
using System.Windows.Controls;

namespace PDNAnalyzer.WPF.SimulationSettings
{
    public partial class LimitsTab : UserControl
    {
        public LimitsTab()
        {
            this.InitializeComponent();
        }
    }
}
