/*
 * Document subtype holding one project variant's component variations and an order value. Its Type
 * is set to "DICT" on construction.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using ExportProject.PCB.Dto;

namespace ExportProject.Variant.Dto
{
    public class ProjectVariant : Document
    {
        public ProjectVariant() : base()
        {
            this.Type = "DICT";
        }

        [JsonProperty(PropertyName = "componentVariations")]
        public List<ComponentVariation> ComponentVariations { get; set; }

        [JsonProperty(PropertyName = "order")]
        public int Order { get; set; }
    }
}
