/*
 * Code-behind for the results view; the constructor only loads the XAML markup content.
 */
#region Using directives
using System.Windows;
using System.Windows.Controls;
#endregion

namespace Melnotro.Simulation.Common.DocumentViews.Views.Results;

public partial class SimulationResultsView : UserControl
{
    public SimulationResultsView()
    {
        InitializeComponent();
    }
}
