/*
 * JSON shape of one GetAllowedOperations result: a license id and the integer operation codes
 * allowed for it.
 */
using System;

using Newtonsoft.Json;

namespace Melnotro.License.FrameViews.LicenseRequest
{
    public class LicenseAllowedOperations
    {
        [JsonProperty(PropertyName = "licenseId")]
        public string LicenseId { get; set; }

        [JsonProperty(PropertyName = "eligibilityOperations")]
        public Int32[] EligibilityOperations { get; set; }
    }

}
