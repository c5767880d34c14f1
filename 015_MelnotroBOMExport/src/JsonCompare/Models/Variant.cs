/*
 * Names one variant and holds its comparison tables, written under "name" and "data".
 */
using Melnotro.BOM.Export.Contracts.JsonCompare;
using Newtonsoft.Json;

namespace Melnotro.BOM.Export.JsonCompare.Models
{
    public class Variant : IVariant
    {
        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("data")]
        public VariantData Data { get; set; }

        IVariantData IVariant.Data
        {
            get => Data;
            // The as cast sets Data to null, without throwing, for an IVariantData that is not a
            // VariantData.
            set => Data = value as VariantData;
        }
    }
}
