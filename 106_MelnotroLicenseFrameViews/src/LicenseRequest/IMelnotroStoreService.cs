/*
 * Contract for store requests about licenses: renewals, added seats, access and the organization's
 * subscription level, each awaited as a task. Allowed operations come back through a callback
 * instead of a task, and the call itself returns a Boolean.
 */
using System;
using System.Threading.Tasks;
using System.Collections.Generic;
using RT_CommonInterfaces;

namespace Melnotro.License.FrameViews.LicenseRequest
{
    public interface IMelnotroStoreService
    {
        Task<Boolean> RequestLicenseRenew(String licenseId);

        Task<Boolean> RequestSubscriptionRenew(String licenseId);

        Task<Boolean> RequestLicenseAddSeat(String licenseId);

        Task<Boolean> RequestLicenseAccess();

        Task<String> GetOrgSubscriptionLevel();

        Boolean GetAllowedOperationsAsync(IReadOnlyList<String> licenseIdList,
            Action<List<LicenseAllowedOperations>> onReceiveAllowedOperations);
    }
}
