using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Melnotro.DesignReview.Dto;
using Melnotro.DesignReview.Utils;
using Newtonsoft.Json;

namespace Melnotro.DesignReview
{
    /// <summary>The design review service's data provider.</summary>
    public static class DesignReviewFactory
    {
        private static readonly DesignReviewDataProvider Provider = new DesignReviewDataProvider();

        public static DesignReviewDataProvider GetDataProvider() => Provider;
    }

    /// <summary>
    /// Reads reviews from the design review service (REST, JSON) at the URL the host's portal gives
    /// for it; without that URL there are none.
    /// </summary>
    public class DesignReviewDataProvider
    {
        private static readonly HttpClient Http = new HttpClient();

        /// <summary>The design reviews of a project, in the session named; null without the service or on a refusal.</summary>
        public async Task<List<Dto.DesignReview>> GetDesignReviewsAsync(string projectGuid, string sessionId)
        {
            var serviceUrl = DesignReviewHelper.GetServiceUrl();
            if (serviceUrl == null || string.IsNullOrEmpty(projectGuid))
                return null;

            using (var message = new HttpRequestMessage(HttpMethod.Get, serviceUrl.TrimEnd('/') + "/projects/" + Uri.EscapeDataString(projectGuid) + "/designreviews"))
            {
                message.Headers.TryAddWithoutValidation("Authorization", "AFSSessionID " + sessionId);
                using (var response = await Http.SendAsync(message).ConfigureAwait(false))
                {
                    if (!response.IsSuccessStatusCode)
                        return null;
                    var text = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                    return JsonConvert.DeserializeObject<List<Dto.DesignReview>>(text);
                }
            }
        }

        /// <summary>The names of the reviews asked for by id, in the session named.</summary>
        public async Task<List<DesignReviewBaseData>> GetDesignReviewsBaseDataAsync(string[] designReviewIds, string sessionId)
        {
            var serviceUrl = DesignReviewHelper.GetServiceUrl();
            if (serviceUrl == null || designReviewIds == null || designReviewIds.Length == 0)
                return null;

            using (var message = new HttpRequestMessage(HttpMethod.Post, serviceUrl.TrimEnd('/') + "/designreviews/basedata"))
            {
                message.Content = new StringContent(JsonConvert.SerializeObject(designReviewIds), Encoding.UTF8, "application/json");
                message.Headers.TryAddWithoutValidation("Authorization", "AFSSessionID " + sessionId);
                using (var response = await Http.SendAsync(message).ConfigureAwait(false))
                {
                    if (!response.IsSuccessStatusCode)
                        return null;
                    var text = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                    return JsonConvert.DeserializeObject<List<DesignReviewBaseData>>(text);
                }
            }
        }
    }
}
