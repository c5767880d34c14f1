using System;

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
            return serviceUrl == null ? null : UriExtensions.Append(new Uri(serviceUrl), "projects", projectGuid, "designreviews");
        }
    }

    /// <summary>URI helpers.</summary>
    public static class UriExtensions
    {
        /// <summary>The URI with the segments appended to its path, each escaped.</summary>
        public static Uri Append(Uri uri, params string[] segments)
        {
            var path = uri.AbsoluteUri.TrimEnd('/');
            foreach (var segment in segments)
                path += "/" + Uri.EscapeDataString(segment ?? string.Empty);
            return new Uri(path);
        }
    }
}
