/*
 * JSON DTO carrying only an svgFileId string.
 */
using ExportProject.PCB.Dto;
using Newtonsoft.Json;


namespace ExportProject.Variant.Dto
{
    public class VariantDocumentDetails
    {

        [JsonProperty(PropertyName = "svgFileId")]
        public string SvgFileId { get; set; }
    }
}
