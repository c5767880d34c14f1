/*
 * Code-behind for the simulation model preview user control. Its constructor only loads its XAML
 * content, and the class declares no properties or handlers of its own.
 */
using System.Windows;
using System.Windows.Controls;

using Melnotro.Edp.Search.Common.View.ViewModels.ModelPreviews;

namespace Melnotro.Edp.Search.Common.View.Views.Details
{
    /// <summary>
    /// Interaction logic for SimulationModelPreview.xaml
    /// </summary>
    public partial class SimulationModelPreview : UserControl
    {
        public SimulationModelPreview()
        {
            InitializeComponent();
        }
    }
}
