/*
 * Describes one table column: its name, alias, default width and visibility, and whether it is a
 * manufacturer or supplier column along with its index. Clone gives an independent copy.
 */
using Melnotro.BOM.Export.Contracts.JsonCompare;
using Newtonsoft.Json;

namespace Melnotro.BOM.Export.JsonCompare.Models
{
    public class Column : IColumn
    {
        [JsonProperty("name")]
        public string Name { get; set; }

        /// <inheritdoc cref="IColumnData.Alias" />
        [JsonProperty("alias")]
        public string Alias { get; set; }

        /// <summary>
        /// Kept as a string, so the JSON carries the width text as given rather than a number.
        /// </summary>
        [JsonProperty("defaultWidth")]
        public string DefaultWidth { get; set; }

        [JsonProperty("defaultVisibility")]
        public bool DefaultVisibility { get; set; }

        /// <inheritdoc cref="IColumnData.IsManufacturerColumn"/>
        [JsonProperty("isManufacturerColumn")]
        public bool IsManufacturerColumn { get; set; }

        /// <inheritdoc cref="IColumnData.IsSupplierColumn"/>
        [JsonProperty("isSupplierColumn")]
        public bool IsSupplierColumn { get; set; }

        /// <inheritdoc cref="IColumnData.ManufacturerIndex" />
        [JsonProperty("manufacturerIndex")]
        public int? ManufacturerIndex { get; set; }

        /// <inheritdoc cref="IColumnData.SupplierIndex" />
        [JsonProperty("supplierIndex")]
        public int? SupplierIndex { get; set; }


        /// <summary>
        /// Forwards to the public Clone, so callers through IColumn get a Column copy.
        /// </summary>
        IColumn IColumn.Clone()
        {
            return Clone();
        }

        /// <summary>
        /// Every member is a string, bool or nullable int, so the shallow copy shares only
        /// immutable strings and setting a property on the clone leaves the original unchanged.
        /// </summary>
        public Column Clone()
        {
            // reference types are shared

            return (Column)MemberwiseClone();
        }
    }
}
