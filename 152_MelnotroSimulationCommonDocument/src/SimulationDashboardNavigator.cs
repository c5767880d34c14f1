/*
 * A WPF document view that connects the server's notification system to a
 * SimulationDashboardViewModel. The constructor stores the view model, registers it as the server
 * view notification handler and registers this view with the global client.
 * GetNotificationHandlers declares the notification codes the view model has registered, and
 * HandleNotification passes each incoming notification to the view model. Dispose clears the view
 * model reference and unregisters from the client before the base class is disposed.
 */
#region Using directives

using Melnotro.Dxp.Classes.Wpf;
using Melnotro.Simulation.Common.DocumentViews.Models;
using Melnotro.Simulation.Common.DocumentViews.Models.Analysis;
using Melnotro.Simulation.Common.DocumentViews.Models.Analysis.Performance;
using Melnotro.Simulation.Common.DocumentViews.Models.Analysis.Settings;
using Melnotro.Simulation.Common.DocumentViews.Repositories;
using Melnotro.Simulation.Common.DocumentViews.Services;

using Melnotro.Simulation.Common.DocumentViews.ViewModels;
using RT_ClientServerInterface;

#endregion

namespace Melnotro.Simulation.Common.DocumentViews;

public class SimulationDashboardNavigator : WpfDocumentView, IViewWithNotificationFilter, INotificationHandler
{
    #region Constructors

    public SimulationDashboardNavigator(DXP.ServerPanelForm argFrm,
        string argViewName,
        IServerDocument argOwnerDocument,
        SimulationDashboardViewModel simulationDashboardViewModel,
        string argCaption = null) :
        base(argFrm, argViewName, argOwnerDocument, argCaption)
    {
        this.simulationDashboardViewModel = simulationDashboardViewModel;
        RegisterServerViewNotificationHandler(simulationDashboardViewModel);
        // The client may be absent, in which case this view receives no client-level
        // notifications.
        DXP.GlobalVars.Client?.RegisterNotificationHandler(this);
    }

    #endregion

    #region Public Methods

    protected override void Dispose(bool disposing)
    {
        // After this, HandleNotification ignores any late notifications because of its
        // null-conditional call.
        simulationDashboardViewModel = null;
        DXP.GlobalVars.Client?.UnregisterNotificationHandler(this);
        base.Dispose(disposing);
    }

    #endregion

    #region IViewWithNotificationFilter implementation

    public void GetNotificationHandlers(INotificationCodeList notificationCodeList)
    {
        // The set of codes comes entirely from the view model, so codes the view model adds change
        // what this view asks to receive.
        var registeredViewNotificationCodes = simulationDashboardViewModel.GetRegisteredViewNotificationCodes();

        for (var i = 0; i < registeredViewNotificationCodes.Length; i++)
            notificationCodeList.AddNotificationCode(registeredViewNotificationCodes[i]);
    }

    public void HandleNotification(INotification argNotification)
    {
        simulationDashboardViewModel?.ReceiveNotification(argNotification);
    }

    #endregion

    private SimulationDashboardViewModel simulationDashboardViewModel;
}
