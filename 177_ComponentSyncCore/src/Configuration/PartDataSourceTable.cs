/*
 * Describes a table whose rows are parts: besides the base table's parameter mappings it holds a
 * PLM instance id and an ordered list of price break mappings. FromStoreData builds a table from
 * its stored form and ToStoreData writes one back, copying the parameter mappings and price breaks
 * item by item. GetMappedColumnNames merges the parameter columns with the price break columns
 * into one distinct list. Equality compares full name, PLM instance id, parameter mappings and
 * price breaks, while the hash uses only the full name, which equal tables always share.
 */
using System.Collections.Generic;
using System.Linq;

namespace ComponentSync.Core.Configuration
{
    /// <summary>
    /// A table whose rows are parts for a PLM instance: parameter mappings name the part fields,
    /// price break mappings name the column holding the price at each quantity.
    /// </summary>
    public class PartDataSourceTable : DataSourceTable
    {
        /// <summary>
        /// Exposed read-only through PriceBreaksMapping; among the shown code only FromStoreData
        /// fills it.
        /// </summary>
        private readonly List<PriceBreakItemMapping> priceBreaksMapping = new List<PriceBreakItemMapping>();
        private string plmInstanceId;

        public static PartDataSourceTable FromStoreData(DatabaseDataSource dataSource, PartDataSourceTableStoreData storeData)
        {
            // Sets the field in the initializer rather than the property, so loading goes around
            // SetValueAndNotify.
            var table = new PartDataSourceTable(dataSource, storeData.Schema, storeData.Name)
            {
                plmInstanceId = storeData.PlmInstanceId
            };

            // A missing stored list leaves the collection empty instead of failing.
            if (storeData.ParameterMappings != null)
                table.ParameterMappings.AddRange(storeData.ParameterMappings.Select(ParameterMapping.FromStoreData));

            if (storeData.PriceBreakMappings != null)
                table.priceBreaksMapping.AddRange(storeData.PriceBreakMappings.Select(p => new PriceBreakItemMapping(p.Quantity, p.ColumnName)));

            return table;
        }

        public PartDataSourceTable(DataSource dataSource, string schema, string name)
            : base(dataSource, schema, name)
        {
        }

        public string PlmInstanceId
        {
            get => plmInstanceId;
            set => SetValueAndNotify(ref plmInstanceId, value);
        }

        public IReadOnlyList<PriceBreakItemMapping> PriceBreaksMapping => priceBreaksMapping;

        /// <summary>
        /// The distinct columns read for the parts: those of the parameter mappings, then those of
        /// the price breaks.
        /// </summary>
        public string[] GetMappedColumnNames() =>
            ParameterMappings.GetMappedColumnNames()
                .Concat(priceBreaksMapping.Select(p => p.ColumnName).Where(c => !string.IsNullOrEmpty(c)))
                .Distinct()
                .ToArray();

        /// <summary>
        /// Always writes both lists, even when they are empty, and the price breaks keep their
        /// order.
        /// </summary>
        internal override DataSourceTableStoreData ToStoreData(bool isKeepLifecycleStateSupported, bool isPartChoiceMappingsSupported) =>
            new PartDataSourceTableStoreData
            {
                Schema = Schema,
                Name = Name,
                PlmInstanceId = PlmInstanceId,
                ParameterMappings = ParameterMappings.Select(p => p.ToStoreData()).ToList(),
                PriceBreakMappings = priceBreaksMapping.Select(p => new PriceBreakItemMappingStoreData { Quantity = p.Quantity, ColumnName = p.ColumnName }).ToList()
            };

        /// <summary>
        /// The static Equals call handles nulls and otherwise uses the parameter mapping
        /// collection's own Equals override; price breaks must match in order.
        /// </summary>
        public override bool Equals(object obj) =>
            obj is PartDataSourceTable other &&
            FullName == other.FullName &&
            plmInstanceId == other.plmInstanceId &&
            Equals(ParameterMappings, other.ParameterMappings) &&
            priceBreaksMapping.SequenceEqual(other.priceBreaksMapping);

        public override int GetHashCode() => FullName.GetHashCode();
    }

    /// <summary>
    /// The column holding the unit price for one break quantity.
    /// </summary>
    public class PriceBreakItemMapping
    {
        /// <summary>
        /// Immutable: a changed quantity or column means replacing the item.
        /// </summary>
        public PriceBreakItemMapping(int quantity, string columnName)
        {
            Quantity = quantity;
            ColumnName = columnName;
        }

        public int Quantity { get; }

        public string ColumnName { get; }

        public override bool Equals(object obj) =>
            obj is PriceBreakItemMapping other && Quantity == other.Quantity && ColumnName == other.ColumnName;

        /// <summary>
        /// Hashes the quantity only, which stays consistent with Equals because equal items share
        /// their quantity.
        /// </summary>
        public override int GetHashCode() => Quantity;
    }
}
