/*
 * Runs the connection point assignment dialog through a runner built on the shared container, and
 * keeps the connector ids that the runner returns.
 */
using Autofac;
using RT_ClientServerInterface;
using SCHInterfaces;
using Melnotro.Sch.SchematicDialogs.UI;

namespace Melnotro.Sch.SchematicDialogs.Plugin
{
    public class ConnectionPointObjectAssignmentDialog : ISelectHarnessConnectorsDialog
    {
        public ConnectionPointObjectAssignmentDialog (IContainer container)
        {
            this.container = container;
        }

        public bool Run(ISchHarnessLayoutConnectionPoint connectionPoint)
        {
            connectionPoint.GetDocument();

            return new ConnectionPointObjectAssignmentDialogRunner(container)
                .Run(connectionPoint, out connectorIds);
        }

        /// <summary>
        /// This is an empty string until Run has been called. After that it holds whatever the
        /// runner's out value was, whether or not the dialog returned true.
        /// </summary>
        public string GetConnectorIds()
        {
            return connectorIds;
        }

        private readonly IContainer container;

        private string connectorIds = string.Empty;
    }
}
