/*
 * Describes one BOM table of a variant. It holds the production quantity, currency and price
 * totals, plus the column definitions and the item rows, and maps each to a fixed JSON name. The
 * interface members expose the concrete lists as interface-typed lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.BOM.Export.Contracts.JsonCompare;
using Newtonsoft.Json;

namespace Melnotro.BOM.Export.JsonCompare.Models
{
    public class BomTable : IBomTable
    {
        [JsonProperty("productionQuantity")]
        public uint ProductionQuantity { get; set; }

        [JsonProperty("currency")]
        public string Currency { get; set; }

        [JsonProperty("multiVariant")]
        public bool MultiVariant { get; set; }

        [JsonProperty("documentDate")]
        public DateTime DocumentDate { get; set; }

        [JsonProperty("actualPriceTotal")]
        public double ActualPriceTotal { get; set; }

        [JsonProperty("actualPricePerBoard")]
        public double ActualPricePerBoard { get; set; }

        [JsonProperty("targetPriceTotal")]
        public double TargetPriceTotal { get; set; }

        [JsonProperty("targetPricePerBoard")]
        public double TargetPricePerBoard { get; set; }

        [JsonProperty("solutionsPerItem")]
        public int SolutionsPerItem { get; set; }

        [JsonProperty("suppliersPerSolution")]
        public int SuppliersPerSolution { get; set; }

        /// <summary>
        /// Columns and Items have no setter and start empty, so Newtonsoft fills the existing lists
        /// when deserializing instead of replacing them.
        /// </summary>
        [JsonProperty("columns")]
        public List<Column> Columns { get; } = new();

        [JsonProperty("items")]
        public List<Item> Items { get; } = new();

        /// <summary>
        /// Each access builds a new list, so adding or removing through IBomTable does not change
        /// Columns; the same holds for Items below.
        /// </summary>
        List<IColumn> IBomTable.Columns => Columns?.OfType<IColumn>().ToList();

        List<IItem> IBomTable.Items => Items?.OfType<IItem>().ToList();
    }
}
