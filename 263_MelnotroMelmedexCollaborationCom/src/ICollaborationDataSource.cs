/*
 * Read access to collaboration data: synchronous lookups of domains and of a project's
 * collaborations, plus asynchronous retrieval of a filtered message package and of a project's
 * notification channels.
 */
using System.Threading.Tasks;
using Melnotro.Melmedex.Collaboration.Common.Model;
using Melnotro.Sdk.DxpAppServer.CollaborationServiceProxy;

namespace Melnotro.Melmedex.Collaboration.Common;

public interface ICollaborationDataSource
{
    Domain[] GetDomains();
    Domain GetDomainByGuid(string guid);
    Melnotro.Sdk.DxpAppServer.CollaborationServiceProxy.Collaboration[] GetCollaborations(string projectGuid);
    Task<PackageMessage> GetMessagesByProjectAsync(MessageFilter filter);
    Task<NotificationChannel[]> GetNotificationChannelByProjectGuid(string projectGuid);
}
