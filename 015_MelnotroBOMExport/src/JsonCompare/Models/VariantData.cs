/*
 * Holds the left, right and diff BOM tables of one variant, serialized as "left", "right" and
 * "diff".
 */
using Melnotro.BOM.Export.Contracts.JsonCompare;
using Newtonsoft.Json;

namespace Melnotro.BOM.Export.JsonCompare.Models
{
    public class VariantData : IVariantData
    {
        [JsonProperty("left")]
        public BomTable Left { get; set; }

        [JsonProperty("right")]
        public BomTable Right { get; set; }

        [JsonProperty("diff")]
        public BomTable Diff { get; set; }

        IBomTable IVariantData.Diff
        {
            get => Diff;
            // As in the other two setters, the as cast stores null for an IBomTable that is not a
            // BomTable instead of throwing.
            set => Diff = value as BomTable;
        }

        IBomTable IVariantData.Left
        {
            get => Left;
            set => Left = value as BomTable;
        }

        IBomTable IVariantData.Right
        {
            get => Right;
            set => Right = value as BomTable;
        }
    }
}
