using System.Windows.Controls;

namespace PDNAnalyzer.WPF.SimulationSettings
{
    /// <summary>
    /// Interaction logic for ConductorsTab.xaml
    /// </summary>
    public partial class ConductorsTab : UserControl
    {
        /// <summary>
        /// The settings fields are only declared in XAML; this code-behind holds no logic.
        /// </summary>
        public ConductorsTab()
        {
            InitializeComponent();
        }
    }
}
