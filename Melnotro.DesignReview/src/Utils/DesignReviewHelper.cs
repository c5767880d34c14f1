using System;
using Melnotro.Dxp.Classes;

namespace Melnotro.DesignReview.Utils
{
    /// <summary>Where the design review service and a project's reviews page are.</summary>
    public static class DesignReviewHelper
    {
        /// <summary>The portal's name of the design review service.</summary>
        public const string ServiceName = "DESIGNREVIEW";

        public static string GetServiceUrl()
        {
            var url = DXP.GlobalVars.Portal?.GetPRT_GlobalServiceUrl(ServiceName);
            return string.IsNullOrEmpty(url) ? null : url;
        }

        /// <summary>The page of a project's design reviews (below the service's URL); null without the service.</summary>
        public static Uri GetDesignReviewsUrl(string projectGuid)
        {
            var serviceUrl = GetServiceUrl();
            return serviceUrl == null ? null : new Uri(serviceUrl).Append("projects", projectGuid, "designreviews");
        }
    }
}
