/*
 * Wraps an IMelnotroStoreService and records an analytics feature event before each of the four
 * request calls, then returns the inner service's task unchanged. GetOrgSubscriptionLevel and
 * GetAllowedOperationsAsync pass straight through without tracking.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Melnotro.Edp.Classes.Analytics;

namespace Melnotro.License.FrameViews.LicenseRequest
{
    class MelnotroStoreServiceAnalyticsDecorator : IMelnotroStoreService
    {
        private readonly IMelnotroStoreService melnotroStoreService;
        private readonly IAnalyticsMonitorService analyticsMonitorService;

        /// <summary>
        /// The analytics service may be null, in which case tracking is skipped; the inner service
        /// is used without a null check.
        /// </summary>
        public MelnotroStoreServiceAnalyticsDecorator(IMelnotroStoreService melnotroStoreService, IAnalyticsMonitorService analyticsMonitorService)
        {
            this.melnotroStoreService = melnotroStoreService;
            this.analyticsMonitorService = analyticsMonitorService;
        }

        public Task<bool> RequestLicenseRenew(string licenseId)
        {
            // Tracking happens before the request starts, so it counts attempts, including ones
            // whose task later faults or returns false.
            analyticsMonitorService?.TrackFeature($"Request.LicRenew");
            return melnotroStoreService.RequestLicenseRenew(licenseId);
        }

        public Task<bool> RequestSubscriptionRenew(string licenseId)
        {
            analyticsMonitorService?.TrackFeature($"Request.SubRenew");
            return melnotroStoreService.RequestSubscriptionRenew(licenseId);
        }

        public Task<bool> RequestLicenseAddSeat(string licenseId)
        {
            analyticsMonitorService?.TrackFeature($"Request.Seat");

            return melnotroStoreService.RequestLicenseAddSeat(licenseId);
        }

        public Task<bool> RequestLicenseAccess()
        {
            analyticsMonitorService?.TrackFeature($"Request.Access");
            return melnotroStoreService.RequestLicenseAccess();
        }

        public Task<string> GetOrgSubscriptionLevel()
        {
            return melnotroStoreService.GetOrgSubscriptionLevel();
        }

        public bool GetAllowedOperationsAsync(IReadOnlyList<string> licenseIdList,
            System.Action<List<LicenseAllowedOperations>> onReceiveAllowedOperations)
        {
            return melnotroStoreService.GetAllowedOperationsAsync(licenseIdList, onReceiveAllowedOperations);
        }
    }
}
