/*
 * Contract for reading collaborations, domains, project messages and notification channels.
 * Collaboration and domain lookups are synchronous, while the message and channel queries return
 * tasks.
 */
using Melnotro.CollaborationPanel.Common.Model;
using Melnotro.Sdk.DxpAppServer.CollaborationServiceProxy;
using System.Threading.Tasks;

namespace Melnotro.CollaborationPanel.Common
{
    public interface ICollaborationDataSource
    {
        /// <summary>
        /// Besides the array, it returns a separate flag through the out parameter
        /// projectnotavailable.
        /// </summary>
        Collaboration[] GetCollaborations(string projectGuid, out bool projectnotavailable);
        Domain GetDomainByGuid(string guid);
        Domain[] GetDomains();
        Task<PackageMessage> GetMessagesByProjectAsync(MessageFilter filter);
        Task<NotificationChannel[]> GetNotificationChannelByProjectGuid(string projectGuid);
    }
}
