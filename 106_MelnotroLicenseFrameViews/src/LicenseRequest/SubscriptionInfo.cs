/*
 * JSON shape of the subscription lookup response. In MelnotroStoreService, Id selects the
 * subscription-level label.
 */
using Newtonsoft.Json;
using System;

namespace Melnotro.License.FrameViews.LicenseRequest
{
    internal class SubscriptionInfo
    {
        [JsonProperty("id")]
        public Int32 Id { get; set; }

        [JsonProperty("name")]
        public String Name { get; set; }

        [JsonProperty("subscriptionExists")]
        public Boolean SubscriptionExists { get; set; }
    }
}
