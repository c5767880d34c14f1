/*
 * Holds the per-variant comparison results, written to JSON under "variants".
 */
using System.Collections.Generic;
using System.Linq;
using Melnotro.BOM.Export.Contracts.JsonCompare;
using Newtonsoft.Json;

namespace Melnotro.BOM.Export.JsonCompare.Models
{
    public class BomComparisonV2 : IBomComparisonV2
    {
        [JsonProperty("variants")]
        public List<Variant> Variants { get; } = new();

        /// <summary>
        /// Builds a new list on each access, so items added through the interface are not kept.
        /// </summary>
        List<IVariant> IBomComparisonV2.Variants => Variants?.OfType<IVariant>().ToList();
    }
}
