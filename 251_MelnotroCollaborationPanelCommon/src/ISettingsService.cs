/*
 * Contract that persists two settings: the domain GUIDs used for filtering, and a default pull
 * action string for each domain GUID.
 */
using System.Collections.Generic;

namespace Melnotro.CollaborationPanel.Common
{
    public interface ISettingsService
    {
        ICollection<string> GetFilterDomains();
        void SaveFilterDomains(List<string> domainGuids);
        string GetDefaultPullActionByDomain(string domainGuid);
        void SaveDefaultPullActionByDomain(string domainGuid, string defaultAction);
    }
}
