/*
 * Turns the rows of one mapped source table into part DTOs for upload. The static ReadParts checks
 * the mapping, loads only the mapped columns, and builds a reader whose constructor resolves each
 * known parameter name and price-break quantity to a column index. The instance ReadParts then
 * groups the rows by manufacturer name and MPN and adds one supplier entry per row. It fills its
 * whole dictionary eagerly, so the returned parts no longer depend on the loaded data once that
 * data is disposed. A test API builds synthetic parts with fixed values.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using Melnotro.Sdk.DxpAppServer.Contracts.PlmPartSyncService;
using ComponentSync.Core.Configuration;
using ComponentSync.Core.Data;
using ComponentSync.Core.Execution;

namespace ComponentSync.Core.PartSyncExecution
{
    internal class PlmPartReader
    {
        private readonly PartDataSourceTable table;
        private readonly DataSourceTableData data;

        public static IEnumerable<DTOPlmPart> ReadParts(PartDataSourceTable table)
        {
            var columnNamesToLoad = table.GetMappedColumnNames();
            // Fails before any data is loaded when the mapping names no columns.
            if (columnNamesToLoad.Length == 0)
                throw new SynchronizationException("Current mapping references no columns.");
            // The loaded data is disposed when this block exits, after the instance ReadParts has
            // already filled its dictionary.
            using (var databaseData = table.GetDataLoader().LoadData(columnNamesToLoad, null))
            {
                var reader = new PlmPartReader(table, databaseData);
                return reader.ReadParts();
            }
        }

        #region Fields

        /// <summary>
        /// Holds a row index for each parameter name, and only for mapped parameters whose column
        /// exists; ReadString and ReadDecimal rely on that absence to detect unmapped parameters.
        /// </summary>
        private Dictionary<string, int> ColumnsIndexes { get; }

        /// <summary>
        /// Holds a row index for each price-break quantity. If two mappings share a quantity, the
        /// later column's index replaces the earlier one.
        /// </summary>
        private Dictionary<int, int> PriceColumnsIndexes { get; }

        #endregion
        #region Constructor

        private PlmPartReader(PartDataSourceTable table, DataSourceTableData data)
        {
            this.table = table;
            this.data = data;

            this.ColumnsIndexes = new Dictionary<string, int>();
            // Manufacturer name and MPN are required because together they form the grouping key.
            // The remaining parameters are optional and are left out when unmapped or when their
            // column is missing.
            this.AddParameterColumn("Manufacturer Name", true);
            this.AddParameterColumn("Manufacturer Part Number", true);

            this.AddParameterColumn("Supplier", false);
            this.AddParameterColumn("Supplier Part Number", false);
            this.AddParameterColumn("Description", false);
            this.AddParameterColumn("Product Photo URL", false);
            this.AddParameterColumn("Quantity", false);
            this.AddParameterColumn("Currency", false);
            this.AddParameterColumn("Price", false);

            this.PriceColumnsIndexes = new Dictionary<int, int>();
            // Every price-break column must exist, unlike optional parameters. For example, a
            // break at quantity 100 mapped to column "P100" at index 5 stores
            // PriceColumnsIndexes[100] = 5.
            foreach (var priceBreak in this.table.PriceBreaksMapping)
            {
                var index = this.data.ColumnNames.IndexOf(priceBreak.ColumnName);
                if (index < 0)
                    throw new SynchronizationException($"No column '{priceBreak.ColumnName}' found. It's referenced for price break with quantity {priceBreak.Quantity}");
                this.PriceColumnsIndexes[priceBreak.Quantity] = index;
            }
        }
        #endregion

        private IEnumerable<DTOPlmPart> ReadParts()
        {
            // One UTC timestamp is shared by every part and every supplier produced by this read.
            DateTime dateTimeNow = DateTime.Now.ToUniversalTime();
            // The tuple key compares names with ordinal, case-sensitive equality, so ("Abc", "R1")
            // and ("abc", "R1") become separate parts. A DBNull name becomes null in the key.
            var manufacturerPartsMap = new Dictionary<Tuple<string, string>, DTOPlmPart>();
            foreach (var values in this.data.Rows)
            {
                var manufacturerNameAndMpn = Tuple.Create(
                    this.ReadString(values, "Manufacturer Name"),
                    this.ReadString(values, "Manufacturer Part Number"));

                DTOPlmPart part;
                // Rows that share a key merge: two rows with the same manufacturer and MPN give
                // one part with two suppliers.
                if (!manufacturerPartsMap.TryGetValue(manufacturerNameAndMpn, out part))
                {

                    part = new DTOPlmPart
                    {
                        Parameters = new Dictionary<string, string>(),
                        Suppliers = new List<DTOSupplierItem>(),
                        ManufacturerName = this.ReadString(values, "Manufacturer Name"),
                        MPN = this.ReadString(values, "Manufacturer Part Number"),
                        LastSyncTime = dateTimeNow,
                    };
                    manufacturerPartsMap.Add(manufacturerNameAndMpn, part);
                }

                // Photo and description are set only from non-blank values, so the last non-blank
                // row in a group wins and a blank later row does not erase an earlier value.
                var productPhotoUrl = this.ReadString(values, "Product Photo URL");
                if (!string.IsNullOrWhiteSpace(productPhotoUrl))
                    part.Parameters["photoUrl"] = productPhotoUrl;
                var manufacturerDescription = this.ReadString(values, "Description");
                if (!string.IsNullOrWhiteSpace(manufacturerDescription))
                    part.Parameters["description"] = manufacturerDescription;

                var supplier = new DTOSupplierItem
                {
                    Name = this.ReadString(values, "Supplier"),
                    Sku = this.ReadString(values, "Supplier Part Number"),
                    Currency = this.ReadString(values, "Currency"),
                    Url = "",
                    LastUpdated = "",
                    LastUpdatedAt = dateTimeNow,
                    Parameters = new Dictionary<string, string>(),
                    StockItems = new[]
                {
                    new DTOStockItem
                    {
                        LocationName = "",
                        Quantity = this.ReadDecimal(values, "Quantity") ?? 0
                    }
                }
                };

                // Every supplier gets a base price at break quantity 1 from the Price column, or 0
                // when that value is absent. Mapped price breaks are added only when their cell
                // holds a value; for example, Price 2.5 and a 100-break cell of 1.9 give [(1,
                // 2.5), (100, 1.9)].
                List<DTOPriceItem> priceBreaks = new List<DTOPriceItem>
        {
          new DTOPriceItem
          {
            Price = this.ReadDecimal(values, "Price") ?? 0,
            BreakQuantity = 1
          }
        };
                foreach (var priceBreakItem in this.table.PriceBreaksMapping)
                {
                    // This lookup cannot fail, because the constructor throws for any missing
                    // price-break column.
                    var columnIndex = this.PriceColumnsIndexes[priceBreakItem.Quantity];
                    var price = this.ReadDecimal(values, columnIndex);
                    if (price.HasValue)
                    {
                        priceBreaks.Add(new DTOPriceItem
                        {
                            BreakQuantity = priceBreakItem.Quantity,
                            Price = price.Value
                        });
                    }
                }

                // The cast below works because Suppliers was created as a List when the part was
                // first made in this method.
                supplier.PriceItems = priceBreaks;
                ((List<DTOSupplierItem>)part.Suppliers).Add(supplier);
            }

            return manufacturerPartsMap.Values;
        }

        #region Data X DTO

        /// <summary>
        /// Returns an empty string for an unmapped parameter and null for a DBNull cell; any other
        /// value is converted with the invariant culture.
        /// </summary>
        private string ReadString(object[] dataRow, string parameterName)
        {
            int columnIndex;
            if (!this.ColumnsIndexes.TryGetValue(parameterName, out columnIndex))
                return string.Empty;
            object value = dataRow[columnIndex];
            if (Convert.IsDBNull(value))
                return null;
            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Returns null for an unmapped parameter or a DBNull cell. Text that isn't a number in
        /// invariant format makes Convert.ToDecimal throw, which ends the whole read.
        /// </summary>
        private decimal? ReadDecimal(object[] dataRow, string parameterName)
        {
            int columnIndex;
            if (!this.ColumnsIndexes.TryGetValue(parameterName, out columnIndex))
                return null;
            object value = dataRow[columnIndex];
            if (Convert.IsDBNull(value))
                return null;
            return Convert.ToDecimal(value, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Performs the same conversion by direct index; it is used for price-break columns whose
        /// indexes the constructor has already checked.
        /// </summary>
        private decimal? ReadDecimal(object[] dataRow, int columnIndex)
        {
            object value = dataRow[columnIndex];
            if (Convert.IsDBNull(value))
                return null;
            return Convert.ToDecimal(value, CultureInfo.InvariantCulture);
        }

        #endregion

        #region Test API

        /// <summary>
        /// Lazy: a part is created only when the caller enumerates it, and cancellation is checked
        /// before each one. Random GUID MPNs keep the parts distinct.
        /// </summary>
        internal static IEnumerable<DTOPlmPart> GetTestParts(int sampleSize, CancellationToken cancellationToken)
        {
            for (int i = 0; i < sampleSize; i++)
            {
                cancellationToken.ThrowIfCancellationRequested();
                yield return CreateTestPart("PartSyncTest", Guid.NewGuid().ToString());
            }
        }

        /// <summary>
        /// Null arguments fall back to fixed defaults. Every other value is fixed: one supplier
        /// with one stock item and a single price break at quantity 1.
        /// </summary>
        internal static DTOPlmPart CreateTestPart(string manufacturer, string mpn)
        {
            var currentDate = DateTime.Now.ToUniversalTime();

            var testPart = new DTOPlmPart
            {
                ManufacturerName = manufacturer ?? "Stark Industries",
                MPN = mpn ?? "Iron Man Suit gen.1",
                LastSyncTime = currentDate,
                Parameters = new Dictionary<string, string>
        {
          {
            "photoUrl",
            "https://www.vendor.example/images/logo.png"
          },
          {
            "description",
            "PartSyncTestDescription1"
          }
        },
                Suppliers = new[]
        {
          new DTOSupplierItem
          {
            Name = "PartSyncTestSupplier1",
            Sku = "Sku 1",
            Currency = "PLN",
            Url = "",
            LastUpdated = "",
            LastUpdatedAt = currentDate,
            Parameters = new Dictionary<string, string>(),
            StockItems = new DTOStockItem[1]
            {
              new DTOStockItem
              {
                LocationName = "",
                Quantity = 1234321M
              }
            },
            PriceItems = new DTOPriceItem[1]
            {
              new DTOPriceItem
              {
                Price = 321M,
                BreakQuantity = 1
              }
            }
          }
        }
            };

            return testPart;
        }

        #endregion
        #region AddParameterColumn

        /// <summary>
        /// Records the column index for one parameter. Parameter names match ordinally and
        /// case-sensitively, and SingleOrDefault throws if two mappings share a name. A required
        /// parameter throws when it is unmapped or when its mapped column isn't in the loaded data;
        /// an optional one is simply left out of ColumnsIndexes.
        /// </summary>
        private void AddParameterColumn(string parameterName, [Optional, DefaultParameterValue(false)] bool isRequired)
        {
            ParameterMapping parameterMapping = this.table.ParameterMappings.SingleOrDefault<ParameterMapping>(m => string.Equals(m.ParameterName, parameterName, StringComparison.Ordinal));
            if (parameterMapping == null)
            {
                if (isRequired)
                    throw new SynchronizationException("Required parameter '" + parameterName + "' has not been mapped");

                return;
            }
            int index = this.data.ColumnNames.IndexOf(parameterMapping.ColumnName);
            if (index < 0)
            {
                if (isRequired)
                    throw new SynchronizationException($"No column '{parameterMapping.ColumnName}' found. It's referenced as '{parameterName}' part parameter");
                return;
            }
            this.ColumnsIndexes[parameterName] = index;
        }
        #endregion
    }
}
