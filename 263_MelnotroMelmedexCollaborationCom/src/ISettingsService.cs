/*
 * Persists domain filter selections and a default pull action per domain, each domain keyed by its
 * GUID string.
 */
using System.Collections.Generic;

namespace Melnotro.Melmedex.Collaboration.Common;

public interface ISettingsService
{
    ICollection<string> GetFilterDomains();

    void SaveFilterDomains(List<string> domainGuids);

    string GetDefaultPullActionByDomain(string domainGuid);

    void SaveDefaultPullActionByDomain(string domainGuid, string defaultAction);
}
