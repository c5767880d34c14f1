using System;
using System.Text;
using Melnotro.ActiveBOM.Server.Notifications;
using RT_ClientServerInterface;
using RT_Workspace;

namespace Melnotro.ActiveBOM.Server
{
    /// <summary>
    /// The ActiveBOM server module ("ActiveBOM"): it makes the BOM documents the host opens (each
    /// over the workspace project that holds the file, else the focused one), hands the host's
    /// notifications to the open documents, and can keep the properties panel from being shown
    /// when a document is first activated (command SuppressIppPromotion, DoSuppress=True|False).
    /// </summary>
    public class ActiveBomServerModule : DXP.ServerModule
    {
        public const string Name = "ActiveBOM";

        public ActiveBomServerModule(IClient client)
            : base(client, Name)
        {
        }

        /// <summary>
        /// While set, a BOM document activated for the first time does not open the properties
        /// panel.
        /// </summary>
        public bool SuppressIppPromotion { get; private set; }

        protected override void InitializeCommands()
        {
            CommandLauncher.RegisterCommand("SuppressIppPromotion", SuppressIppPromotionCommand);
        }

        private void SuppressIppPromotionCommand(IServerDocumentView context, StringBuilder parameters)
        {
            var value = string.Empty;
            if (DXP.Utils.GetParamterValue(parameters?.ToString() ?? string.Empty, "DoSuppress", ref value))
                SuppressIppPromotion = string.Equals(value, "True", StringComparison.OrdinalIgnoreCase);
        }

        protected override IServerDocument NewDocumentInstance(string kind, string fileName)
        {
            return new ActiveBomServerDocument(this, kind, fileName, FindProject(fileName));
        }

        /// <summary>
        /// The workspace project that holds the document's file, else the focused project.
        /// </summary>
        private IProject FindProject(string fileName)
        {
            var workspace = Client?.GetDXPWorkspace() as IWorkspace;
            if (workspace == null)
                return null;
            var project = string.IsNullOrEmpty(fileName) ? null : workspace.DM_GetDocumentFromPath(fileName)?.DM_Project();
            return project ?? workspace.DM_FocusedProject();
        }

        protected override void ReceiveNotificationImpl(INotification argNotification)
        {
            NotificationBus.SingleInstance.Send(argNotification);
        }
    }
}
