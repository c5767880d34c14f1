/*
 * Shows a modal window for assigning connectors to a harness layout connection point and returns
 * the chosen connector IDs as one comma-joined string. The view model is resolved once and
 * re-initialised with the connection point on each Run. Its OK action sets DialogResult to true,
 * which makes ShowDialog return true and lets Run read the assignments.
 */
using System.Linq;
using Melnotro.Sch.SchematicDialogs.UI.ViewModels.ConnectionPointObjectsAssignment;
using Melnotro.Sch.SchematicDialogs.UI.Views.ConnectionPointObjectsAssignment;
using Autofac;
using SCHInterfaces;

namespace Melnotro.Sch.SchematicDialogs.UI;

public class ConnectionPointObjectAssignmentDialogRunner
{
    private readonly IContainer container;
    private readonly ConnectionPointObjectAssignmentViewModel dialogViewModel;

    public ConnectionPointObjectAssignmentDialogRunner(
        IContainer container)
    {
        this.container = container;
        dialogViewModel = container.Resolve<ConnectionPointObjectAssignmentViewModel>();
    }

    public bool Run(
        ISchHarnessLayoutConnectionPoint connectionPoint,
        out string selectedConnectorIds)
    {
        //Create a new Wpf form based on our wpf user controls
        dialogViewModel.Init(connectionPoint);
        var dialog = new ConnectionPointObjectAssignmentDialog
        {
            SnapsToDevicePixels = true,
            DataContext = dialogViewModel
        };

        dialogViewModel.SetOkAction(
            () => dialog.DialogResult = true);

        var result = dialog.ShowDialog();
        if (result == true)
        {
            var assignments = dialogViewModel.GetSelectedConnectorAssignments();
            // IDs J1 and J2 give "J1,J2", and an empty selection gives an empty string.
            selectedConnectorIds = string.Join(
                ",", assignments.Select(connector => connector.ConnectorId));

            return true;
        }

        // On cancel or close, the out value is an empty string and Run returns false.
        selectedConnectorIds = string.Empty;
        return false;
    }
}
