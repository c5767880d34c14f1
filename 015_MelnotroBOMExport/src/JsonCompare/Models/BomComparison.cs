/*
 * Root JSON object that pairs the exporter's version string with the comparison result, under the
 * names "version" and "comparisonResult_v2".
 */
using Newtonsoft.Json;
using System;

namespace Melnotro.BOM.Export.JsonCompare.Models
{
    /// <summary>
    /// The root object of BOM comparison.
    /// </summary>
    public class BomComparison
    {
        [JsonProperty("version")]
        public string Version
        {
            get;
            set;
        }
                
        [JsonProperty("comparisonResult_v2")]
        public BomComparisonV2 ComparisonResultV2
        {
            get;
            set;
        }
    }
}
