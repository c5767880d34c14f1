/*
 * Sets up the panels of a Sim Data server document at initialisation. The Sim Data panel, bound to
 * a SimDataViewModel, is always registered; a simulation dashboard panel is added only when the
 * plugin registry holds the mixed-simulation extension. Dispose releases the dashboard navigator
 * kept in the field.
 */
using DXP;
using RT_ClientServerInterface;

using Melnotro.Dxp.Classes.Wpf;
using Melnotro.Views.Common;

using Melnotro.SimData.DocumentViews;
using Melnotro.SimData.DocumentViews.Common;
using Melnotro.SimData.DocumentViews.ViewModels;
using Melnotro.SimData.DocumentViews.Views;

using Melnotro.Simulation.Common.DocumentViews;
using Melnotro.Simulation.Common.DocumentViews.Properties;
using Melnotro.Simulation.Common.DocumentViews.Views;
using Melnotro.Simulation.Common.DocumentViews.ViewModels;

namespace Melnotro.SIMDATA.DocumentViews;

public class Entry : EntryServerDocument
{
    /// <summary>
    /// Stays null when the mixed-simulation extension is absent, hence the null-conditional call in
    /// Dispose.
    /// </summary>
    private SimulationDashboardNavigator simulationDashboardNavigator;

    protected override void DoInit(IClient client, ServerDocumentReference documentReference)
    {
        var panel = new SimDataPanelView();
        var viewModel = new SimDataViewModel(documentReference, client);
        panel.DataContext = viewModel;
        // The view model serves as both the panel's DataContext and the navigator's notification
        // handler, so server notifications reach the object the UI binds to.
        IServerDocumentView navigator = new TsdfNavigatorView(new WpfServerPanelForm(panel), "SimDataPanel", documentReference.Document, viewModel, "Sim Data");
        RegisterPanel(navigator);

        // Returning here skips only the dashboard; the Sim Data panel is already registered.
        if (client.GetPluginsRegistry().FindItemByHRID(SimulationConsts.MixedSimExtensionName) is null)
            return;

        var simulationDashboardViewModel = new SimulationDashboardViewModel(documentReference);
        var simulationDashboardPanel = new SimulationDashboardPanel(simulationDashboardViewModel);
        simulationDashboardNavigator = new SimulationDashboardNavigator(new WpfServerPanelForm(simulationDashboardPanel), "SimDataSimulationDashboard", documentReference.Document, simulationDashboardViewModel, Resources.PanelDisplayName);
        RegisterPanel(simulationDashboardNavigator);
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            simulationDashboardNavigator?.Dispose();
            simulationDashboardNavigator = null;
        }
        base.Dispose(disposing);
    }
}
