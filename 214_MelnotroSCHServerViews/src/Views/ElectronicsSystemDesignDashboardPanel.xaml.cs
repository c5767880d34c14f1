/*
 * Connects the dashboard view model to the client's document notifications. Construction binds the
 * view model and registers the panel as a notification handler. The panel remembers the document
 * it last passed to the view model, so it forwards only real changes in focus and only closes of
 * that document. Compile completion always triggers a refresh.
 */
using Melnotro.SCH.ServerViews.ViewModels;
using Melnotro.Dxp.Interfaces;
using Melnotro.Edp.Interfaces;
using RT_ClientServerInterface;

namespace Melnotro.SCH.ServerViews.Views
{
    /// <summary>
    /// Interaction logic for ElectronicsSystemDesignDashboardPanel.xaml
    /// </summary>
    public partial class ElectronicsSystemDesignDashboardPanel : SchematicPanelBase, INotificationHandler
    {
        /// <summary>
        /// Compared against the code each document notification reports.
        /// </summary>
        private const int FocusedDocumentChangedCode = 3;
        private const int FocusedDocumentClosedCode = 19;
        private const int CompileFinishedCode = 51;

        private readonly IServerModule server;
        private readonly ElectronicsSystemDesignDashboardViewModel viewModel;

        /// <summary>
        /// Null until a document gains focus, and again after that document closes.
        /// </summary>
        private IServerDocument activeDocument;

        public ElectronicsSystemDesignDashboardPanel(IServerModule server, ElectronicsSystemDesignDashboardViewModel viewModel) {
            this.server = server;
            this.viewModel = viewModel;
            // The data context is set before InitializeComponent, so bindings see the view model
            // as soon as the markup loads.
            this.DataContext = viewModel;

            InitializeComponent();

            DXP.GlobalVars.Client.RegisterNotificationHandler(this);
        }

        /// <summary>
        /// The panel is removed from the client's handlers only when the object is finalized.
        /// </summary>
        ~ElectronicsSystemDesignDashboardPanel()
        {
            DXP.GlobalVars.Client.UnregisterNotificationHandler(this);
        }

        public void HandleNotification(INotification notification)
        {
            // Notifications that are not document notifications are ignored.
            var documentNotification = notification as IDocumentNotification;
            if (documentNotification != null)
            {
                var code = documentNotification.GetCode();
                switch (code)
                {
                    case FocusedDocumentChangedCode:
                        // Refocusing the same document instance does not call the view model
                        // again.
                        if (documentNotification.GetServerDocument() == activeDocument)
                        {
                            break;
                        }

                        activeDocument = documentNotification.GetServerDocument();
                        viewModel.SetActiveDocument(activeDocument);
                        break;

                    case FocusedDocumentClosedCode:
                        // Closing any other document leaves the current selection unchanged.
                        if (documentNotification.GetServerDocument() == activeDocument)
                        {
                            activeDocument = null;
                            viewModel.SetActiveDocument(null);
                        }
                        break;
                    case CompileFinishedCode:
                        // Refreshes whichever document the view model currently holds, including
                        // none.
                        viewModel.Refresh();
                        break;
                }
            }

        }

        private void SelectedSheetComboClosed(object sender, System.EventArgs e)
        {
            // Passes the combo box's closed event, with its sender and arguments unchanged, to the
            // view model.
            viewModel.SelectedSheetComboClosed(sender, e);
        }
    }
}
