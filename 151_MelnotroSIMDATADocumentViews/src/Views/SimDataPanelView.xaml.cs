/*
 * Code-behind for the Sim Data panel, a SimDataPanelBase that only loads its markup.
 */
using System.Windows;

namespace Melnotro.SimData.DocumentViews.Views;

public partial class SimDataPanelView : SimDataPanelBase
{
    public SimDataPanelView()
    {
        InitializeComponent();
    }
}
