/*
 * JSON DTO for one component's variation within a variant. It carries the component's unique id,
 * variation kind, optional replacement part, varied parameter values and physical designator,
 * under camelCase property names.
 */
using ExportProject.Sch.Dto;
using Newtonsoft.Json;
using System.Collections.Generic;


namespace ExportProject.Variant.Dto
{
    public class ComponentVariation
    {
        [JsonProperty(PropertyName = "uniqueId")]
        public string UniqueId { get; set; }

        [JsonProperty(PropertyName = "variationKind")]
        public string VariationKind { get; set; }

        [JsonProperty(PropertyName = "part")]
        public Part Part { get; set; }

        [JsonProperty(PropertyName = "properties")]
        public List<Property> Properties { get; set; }

        [JsonProperty(PropertyName = "physicalDesignator")]
        public string PhysicalDesignator { get; set; }
    }
}
