using System;
using System.ComponentModel.Composition;
using System.Linq;
using System.Threading.Tasks;
using Melnotro.Melmedex.Collaboration.Common;
using Melnotro.Melmedex.Collaboration.Common.Model;
using Melnotro.Sdk.DxpAppServer;
using Melnotro.Sdk.DxpAppServer.CollaborationServiceProxy;

namespace Melnotro.Melmedex.Collaboration.Panel.System
{
    /// <summary>
    /// The panel's data source (263's ICollaborationDataSource, which the message and tab view models
    /// import and no file implemented; written from their calls): the design domains as the
    /// collaboration service of the signed-in session lists them, asked for once per session.
    /// Collaborations, message pages and notification channels are asked of it by no file: the
    /// service's client holds no call for them.
    /// </summary>
    [Export(typeof(ICollaborationDataSource))]
    public class CollaborationDataSource : ICollaborationDataSource
    {
        private readonly IServerConnectionService serverConnectionService;
        private string domainsSessionId;
        private Domain[] domains;

        [ImportingConstructor]
        public CollaborationDataSource(IServerConnectionService serverConnectionService)
        {
            this.serverConnectionService = serverConnectionService;
        }

        /// <summary>None while signed out or without a collaboration service.</summary>
        public Domain[] GetDomains()
        {
            ServerConnectionInfo info = serverConnectionService.ServerConnectionInfo;
            if (info == null || !info.CollaborationSupport)
            {
                return Array.Empty<Domain>();
            }

            if (domains == null || domainsSessionId != info.SessionId)
            {
                domains = new CollaborationServiceClient(info.CollaborationServiceUrl, info.SessionId).GetDomains();
                domainsSessionId = info.SessionId;
            }
            return domains;
        }

        public Domain GetDomainByGuid(string guid) =>
            GetDomains().FirstOrDefault(d => string.Equals(d.Guid, guid, StringComparison.OrdinalIgnoreCase));

        public Sdk.DxpAppServer.CollaborationServiceProxy.Collaboration[] GetCollaborations(string projectGuid) =>
            throw new NotSupportedException("The collaboration service's client holds no collaborations call.");

        public Task<PackageMessage> GetMessagesByProjectAsync(MessageFilter filter) =>
            throw new NotSupportedException("The collaboration service's client holds no messages call.");

        public Task<NotificationChannel[]> GetNotificationChannelByProjectGuid(string projectGuid) =>
            throw new NotSupportedException("The collaboration service's client holds no notification channels call.");
    }
}
