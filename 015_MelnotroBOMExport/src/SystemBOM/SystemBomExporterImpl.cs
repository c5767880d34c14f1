/*
 * Turns the BOM manager's state into a SystemBom document and saves it to a given stream or to the
 * configured output file. Every export entry point goes through ExportToStream, which takes the
 * ActiveBOM path when the manager is one and the plain path otherwise. The ActiveBOM path copies
 * options, price totals, column layouts, BOM sets, check levels and favourite suppliers. It then
 * adds each component's parameters with its ranked manufacturer solutions and their suppliers,
 * trimmed to the configured per-item and per-solution limits. The plain path copies only settings,
 * component parameters and option aliases.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Melnotro.ActiveBOM;
using Melnotro.ActiveBOM.Catalog;
using Melnotro.ActiveBOM.Options;
using Melnotro.ActiveBOM.Solutions;
using Melnotro.BOM.Export.SimpleBOM;
using Melnotro.BOM.PartExtraData;
using Melnotro.BOM.Schema;
using Melnotro.SystemBOM;

namespace Melnotro.BOM.Export.SystemBOM
{
    /// <summary>
    /// Class SystemBomExporterImpl
    /// </summary>
    internal sealed class SystemBomExporterImpl : BomExporterImpl
    {
        /// <summary>
        /// Default column width for v2 System Bom file
        /// </summary>
        private const int DefaultColumnWidth = 100;

        #region utilities

        /// <inheritdoc />
        public override void Export(Stream stream)
        {
            ExportToStream(stream);
        }

        /// <inheritdoc />
        public override string[] Export()
        {
            // The file stream is closed when this method returns, after the SystemBom has been
            // saved into it.
            using var stream = FileUtils.CreateWithDirectories(Configuration.OutputFile);
            
            ExportToStream(stream);

            return new[] { Configuration.OutputFile };
        }

        /// <inheritdoc />
        public override async Task<string[]> ExportAsync()
        {
            using var stream = FileUtils.CreateWithDirectories(Configuration.OutputFile);
            
            // The export itself is synchronous work run inside a task. Awaiting it here keeps the
            // stream open until saving finishes, because the using declaration disposes the stream
            // only after this line.
            await ExportToStreamAsync(stream).ConfigureAwait(false);
            
            return new[] { Configuration.OutputFile };
        }

        /// <inheritdoc />
        public override bool SupportsTemplate => false;

        private void ExportToStream(Stream stream)
        {
            // When the manager supports it, the fuller ActiveBOM serialisation is chosen;
            // otherwise only settings, parameters and aliases are written.
            if (Manager.IsActiveBom())
            {
                ExportActiveBom(Manager.AsActiveBom(), stream);
            }
            else
            {
                ExportBom(Manager, stream);
            }
        }

        private Task ExportToStreamAsync(Stream stream)
        {
            // The synchronous export is wrapped in a task instead of using asynchronous stream
            // writes, so the caller must keep the stream alive until the returned task completes.
            return Task.Factory.StartNew(() => ExportToStream(stream));
        }

        #endregion

        private void ExportActiveBom(IActiveBomManager manager, Stream stream)
        {
            // The variants are fetched once and used for each component to pick the first variant
            // with an existing quantity when ranking solutions.
            var variants = Manager.GetAllVariants();
            // Parameter definitions may repeat a name. Grouping by name and taking the first
            // definition's source keeps one entry per name, so ToDictionary never sees a duplicate
            // key.
            var systemBom = new Melnotro.SystemBOM.SystemBom
            {
                // the settings
                ProductionQuantity = (uint)manager.Options.ProductionQuantity,
                Currency = manager.Options.Currency,
                DocumentDate = manager.Options.DocumentDate,
                MultiVariant = manager.Options.MultiVariant,
                ActualPriceTotal = manager.Schema.Totals.FloatValue["ActualPriceTotal"],
                ActualPricePerBoard = manager.Schema.Totals.FloatValue["ActualPricePerBoard"],
                TargetPriceTotal = manager.Schema.Totals.FloatValue["TargetPriceTotal"],
                TargetPricePerBoard = manager.Schema.Totals.FloatValue["TargetPricePerBoard"],

                // solutions and suppliers
                SolutionsPerItem = manager.Options.SolutionsPerItem,
                SuppliersPerSolution = manager.Options.SuppliersPerSolution,

                ParameterSources = manager.Schema.ParameterDefinitions.GroupBy(d => d.Name)
                    .ToDictionary(g => g.Key, g => g.First().Source.ToString())
            };

            systemBom.ColumnAliases.AddRange(
                manager.Options.ColumnsAliases.Select(a => new KeyValuePair<string, string>(a.Item1, a.Item2)));

            // One ColumnsView is built per view mode in the options, and any column without a
            // stored width gets DefaultColumnWidth, which is 100.
            systemBom.VisibleColumns = manager.Options.VisibleColumns.Keys.Select(key => new ColumnsView
                {
                    ViewMode = key.ToSystemBom(),
                    Columns = manager.Options.VisibleColumns[key].Select(column => new ColumnWidth
                    {
                        Name = column.ColumnParameterName,
                        Width = column.Width.GetValueOrDefault(DefaultColumnWidth)
                    }).ToList()
                }).ToList();

            // BOM sets are converted the same way: columns, sort order and filter strings are each
            // keyed by view mode, and missing widths default to 100.
            systemBom.BomSets = manager.Options.BomSets.Items.Select(bomSet => new BomSet
                {
                    Name = bomSet.Name,
                    ViewMode = bomSet.ViewMode.ToSystemBom(),
                    Columns = bomSet.Columns.Select(columnsView => new ColumnsView
                    {
                        ViewMode = columnsView.Key.ToSystemBom(),
                        Columns = columnsView.Value.Select(c => new ColumnWidth
                        {
                            Name = c.Key,
                            Width = c.Value.GetValueOrDefault(DefaultColumnWidth)
                        }).ToList()
                    }).ToList(),
                    SortOrder = bomSet.SortOrder.Select(sortColumn => new SortColumn
                    {
                        Name = sortColumn.Item1,
                        SortDirection = sortColumn.Item2.ToSystemBom()
                    }).ToList(),
                    FilterStrings = bomSet.FilterStrings.Select(filterStringView => new FilterStringView
                    {
                        ViewMode = filterStringView.Key.ToSystemBom(),
                        FilterString = filterStringView.Value
                    }).ToList(),
                    ShowNotFitted = bomSet.ShowNotFitted
                }).ToList();

            systemBom.IssueLevels = manager.GetBomCheckIssueLevels().Select(bomCheckIssueLevel => new BomCheckIssueLevel
                {
                    CheckId = bomCheckIssueLevel.Check.Id,
                    IssueLevel = bomCheckIssueLevel.Level.ToSystemBom(),
                }).ToList();
            // A check counts as enabled unless its default level is Off or NotSet.
            systemBom.ExternalHealthChecks = manager.Catalog.PartExtraDataProvider.GetExtraChecks().Select((IExtraCheck check) => new ExternalHealthCheck
                {
                    Id = check.Id,
                    Enabled = check.DefaultLevel != Validation.IssueLevel.Off && check.DefaultLevel != Validation.IssueLevel.NotSet,
                }).ToList();
            systemBom.FavoriteSuppliers.UseSupplierOrder = manager.Options.FavoriteSuppliers.UseSupplierOrder;
            systemBom.FavoriteSuppliers.Suppliers =
                        manager.Options.FavoriteSuppliers.Suppliers.Select(
                            s => new FavoriteSupplierData
                                 {
                                     Name = s
                                 }).ToList();
            // Only enabled part sources are exported, and each keeps its own priority index; the
            // favourite suppliers are numbered around those indexes afterwards.
            systemBom.FavoriteSuppliers.PartSources =
                        manager.Options.FavoriteSuppliers.PartSources.Where(ps => ps.Enabled)
                               .Select(
                                   ps => new PartSourceData
                                         {
                                             Name = ps.PartSource.Name,
                                             Guid = ps.PartSource.Guid,
                                             Type = ps.PartSource.Type.ToSystemBom(),
                                             PriorityIndex = ps.PriorityIndex
                                         }).ToList();
            // This must run after PartSources is filled, because supplier indexes are chosen from
            // the numbers the part sources do not use.
            SetSuppliersPriorityIndex(systemBom.FavoriteSuppliers.Suppliers,
                                      systemBom.FavoriteSuppliers.PartSources.Select(ps => ps.PriorityIndex)
                                               .ToList());

            foreach (var targetPartChoice in manager.Schema.Components)
            {
                var systemBomItem = new BomItem();

                foreach (var param in targetPartChoice.Parameters)
                {
                    systemBomItem.Parameters[param.Name] = param.StrValue;
                    if (param.IsSystem)
                        systemBomItem.SystemParameters.Add(param.Name);
                }

                // Placeholders are added before any solutions are processed, so every item carries
                // the full set of indexed manufacturer and supplier columns even when fewer
                // solutions are found.
                EnsureContainsSolutionParameters(systemBomItem.Parameters, manager.Options);

                var item = targetPartChoice.CatalogItem.AsActiveBom();
                // Solutions are ranked for this catalog item at the first variant that has a
                // quantity for the component.
                var prioritySolutions = manager.GetPrioritySolutions(item, variants.GetFirstVariantWithExistQuantity(targetPartChoice));
                var solutionCount = 0;
                foreach (var solution in prioritySolutions)
                {
                    // The counter is incremented before the check. With SolutionsPerItem = 2, the
                    // third solution raises it to 3 and the loop stops; with 0, no solution is
                    // exported.
                    if (++solutionCount > manager.Options.SolutionsPerItem)
                    {
                        break;
                    }

                    var systemBomManufacturerData = GetManufacturerData(solution.Solution);
                    // The property pattern binds only a non-null result, so a manufacturer part
                    // without extra data gets no extra parameters.
                    if (manager.Catalog.PartExtraDataProvider.GetManufacturerPartExtraParameters(systemBomManufacturerData.Name, systemBomManufacturerData.Mpn) is { } manufacturerPartExtraParameters)
                    {
                        var extraParameters = manufacturerPartExtraParameters.Select(param => new ExtraParameter
                                                                                              {
                                                                                                  Id = param.Definition.Id,
                                                                                                  ProviderId = param.Definition.Provider?.Id,
                                                                                                  Value = param.StringValue
                                                                                              });
                        systemBomManufacturerData.ExtraParameters.AddRange(extraParameters);
                    }

                    foreach (var priorityPartChoice in solution.PartChoices)
                    {
                        // Subtracting one turns a priority into a zero-based rank. With
                        // SuppliersPerSolution = 3, priorities 1 to 3 give ranks 0 to 2 and are
                        // kept, while priority 4 gives rank 3 and is skipped.
                        if ((int)(priorityPartChoice.Priority - 1u) >= manager.Options.SuppliersPerSolution)
                        {
                            continue;
                        }
                        
                        // A negative available quantity is written as a null stock instead of a
                        // number.
                        var systemBomSupplierData = new SupplierData
                                                    {
                                                        Name = priorityPartChoice.PartChoice.Supplier,
                                                        Spn = priorityPartChoice.PartChoice.SupplierPartNo,
                                                        Pinned = priorityPartChoice.Pinned,
                                                        Priority = priorityPartChoice.Priority,
                                                        Stock = priorityPartChoice.AvailableQuantity >= 0 ? priorityPartChoice.AvailableQuantity : default(int?),
                                                        LastUpdate = priorityPartChoice.PartChoice.LastUpdatedAt,
                                                        SupplierUrl = priorityPartChoice.PartChoice.SupplierUrl,

                                                        OrderQuantity = priorityPartChoice.OrderQuantity,
                                                        UnitPrice = priorityPartChoice.UnitPrice,
                                                        OrderPrice = priorityPartChoice.OrderPrice,
                                                        Currency = priorityPartChoice.Currency,
                                                        Packaging = priorityPartChoice.PartChoice.SupplierPackaging,
                                                        Type = priorityPartChoice.PartChoice.PartChoiceType.ToString(),
                                                        ProviderName = priorityPartChoice.PartChoice.ProviderName,
                                                        ProviderGuid = priorityPartChoice.PartChoice.ProviderGuid,
                                                    };
                        systemBomManufacturerData.Suppliers.Add(systemBomSupplierData);
                    }

                    systemBomItem.Manufacturers.Add(systemBomManufacturerData);
                }

                systemBom.Items.Add(systemBomItem);
            }

            // This runs after all items are built, so the aliases cover every parameter name used
            // by any item. Names already aliased from the options keep those aliases, and the
            // provider is asked only about the rest.
            foreach (var columnName in systemBom.Items
                                                .SelectMany(item => item.Parameters.Select(param => param.Key))
                                                .Distinct())
            {
                if (!systemBom.ColumnAliases.ContainsKey(columnName))
                {
                    var columnNameAlias = manager.Catalog.PartExtraDataProvider.GetParameterAlias(columnName);
                    // A name for which the provider returns null or an empty string gets no alias
                    // entry.
                    if (!string.IsNullOrEmpty(columnNameAlias))
                    {
                        systemBom.ColumnAliases.Add(columnName, columnNameAlias);
                    }
                }
            }

            // The whole model is assembled before this single Save call, so nothing reaches the
            // stream until every item and setting is in place.
            systemBom.Save(stream);
        }

        private ManufacturerData GetManufacturerData(IActiveBomSolution solution)
        {
            // Maps one ranked solution to manufacturer data. The manufacturer URL is built from
            // the manufacturer name and part number instead of being read from the solution.
            var data = new ManufacturerData
                       {
                           Name = solution.Manufacturer,
                           Description = solution.Description,
                           AlnevioId = solution.AlnevioId,
                           Mpn = solution.ManufacturerPartNo,
                           Rank = solution.Rank,
                           LifecycleStatus = solution.LifecycleStatusId.ToSystemBom(),
                           ManufacturerUrl = OctopartApi.GetOctopartUrl(solution.Manufacturer, solution.ManufacturerPartNo),
                           PhotoUrl = solution.ProductPhotoUrl,
                           Packaging = solution.ManufacturerPackaging
                       };
            data.Lifecycles.AddRange(solution.Lifecycles.ToSystemBom());

            return data;
        }

        /// <summary>
        /// Ensures that parameters contain values for all manufactures parameters
        /// </summary>
        /// <param name="parameters"></param>
        /// <param name="options"></param>
        private void EnsureContainsSolutionParameters(IDictionary<string, string> parameters, IActiveBomManagerOptions options)
        {
            // The slot count is SolutionsPerItem times SuppliersPerSolution, with at least one
            // supplier slot per solution. For example, 2 solutions and 3 suppliers give indices 0
            // to 5, while 0 suppliers gives indices 0 and 1 with manufacturer columns only.
            for (var i = 0; i < options.SolutionsPerItem * Math.Max(1, options.SuppliersPerSolution); ++i)
            {
                EnsureContainsManufacturerParameters(parameters, i);
                if (options.SuppliersPerSolution != 0)
                {
                    EnsureContainsSupplierParameters(parameters, i);
                }
            }
        }

        private void EnsureHasParameter(IDictionary<string, string> parameters, string name)
        {
            // Existing values are left as they are; only a missing name is added, with an empty
            // string as its value.
            if (!parameters.TryGetValue(name, out _))
            {
                parameters[name] = string.Empty;
            }
        }

        private void EnsureContainsManufacturerParameters(IDictionary<string, string> parameters,
                                                          int supplierIndex)
        {
            // Adds the five manufacturer column names for one slot index.
            EnsureHasParameter(parameters, ParameterName.Manufacturer.Name(supplierIndex));
            EnsureHasParameter(parameters, ParameterName.Manufacturer.PartNumber(supplierIndex));
            EnsureHasParameter(parameters, ParameterName.Manufacturer.Lifecycle(supplierIndex));
            EnsureHasParameter(parameters, ParameterName.Manufacturer.Packaging(supplierIndex));
            EnsureHasParameter(parameters, ParameterName.Manufacturer.AlnevioId(supplierIndex));
        }

        private void EnsureContainsSupplierParameters(IDictionary<string, string> parameters,
                                                      int supplierIndex)
        {
            // Adds the twelve supplier column names for one slot index; this is only reached when
            // suppliers per solution is non-zero.
            EnsureHasParameter(parameters, ParameterName.Supplier.Name(supplierIndex));
            EnsureHasParameter(parameters, ParameterName.Supplier.PartNumber(supplierIndex));
            EnsureHasParameter(parameters, ParameterName.Supplier.Stock(supplierIndex));
            EnsureHasParameter(parameters, ParameterName.Supplier.OrderQuantity(supplierIndex));
            EnsureHasParameter(parameters, ParameterName.Supplier.UnitPrice(supplierIndex));
            EnsureHasParameter(parameters, ParameterName.Supplier.Subtotal(supplierIndex));
            EnsureHasParameter(parameters, ParameterName.Supplier.SubtotalPerBoard(supplierIndex));
            EnsureHasParameter(parameters, ParameterName.Supplier.Currency(supplierIndex));
            EnsureHasParameter(parameters, ParameterName.Supplier.Packaging(supplierIndex));
            EnsureHasParameter(parameters, ParameterName.Supplier.Type(supplierIndex));
            EnsureHasParameter(parameters, ParameterName.Supplier.ProviderName(supplierIndex));
            EnsureHasParameter(parameters, ParameterName.Supplier.ProviderGuid(supplierIndex));
        }

        private void SetSuppliersPriorityIndex(IReadOnlyList<FavoriteSupplierData> supplierList, ICollection<int> existingPriorityNumbers)
        {
            // With no suppliers there is nothing to number, so the method returns before building
            // the range.
            if (!supplierList.Any()) return;

            // first all priorities are created as if there's no existing priorities
            var totalPriorities = supplierList.Count + existingPriorityNumbers.Count;
            // The range 1 to total, minus the part-source priorities, always leaves at least
            // supplierList.Count numbers, because Except removes at most
            // existingPriorityNumbers.Count distinct values. For example, two suppliers with
            // part-source priorities {1, 3} give the range 1 to 4 and leave [2, 4].
            var modifiedPriorityNumbers = Enumerable.Range(1, totalPriorities).Except(existingPriorityNumbers)
                                                    .ToList();
            // then merged list is trimmed to only contain priorities for new suppliers
            for (var i = 0; i < supplierList.Count; i++)
            {
                // Suppliers take the free numbers in ascending order, following list order, and
                // the supplier objects are updated in place.
                supplierList[i].PriorityIndex = modifiedPriorityNumbers[i];
            }
        }

        private void ExportBom(IBomManager manager, Stream stream)
        {
            // The plain path copies only quantity, currency, the variant flag, the document date
            // and parameter sources, grouped by name as in the ActiveBOM path.
            var systemBom = new Melnotro.SystemBOM.SystemBom
            {
                ProductionQuantity = (uint)manager.Options.ProductionQuantity,
                Currency = manager.Options.Currency,
                MultiVariant = manager.Options.MultiVariant,
                DocumentDate = manager.Options.DocumentDate,
                ParameterSources = manager.Schema.ParameterDefinitions.GroupBy(d => d.Name)
                    .ToDictionary(g => g.Key, g => g.First().Source.ToString())
            };

            foreach (var component in manager.Schema.Components)
            {
                var systemBomItem = new BomItem();

                foreach (var param in component.Parameters)
                {
                    systemBomItem.Parameters[param.Name] = param.StrValue;
                    if (param.IsSystem)
                        systemBomItem.SystemParameters.Add(param.Name);
                }

                systemBom.Items.Add(systemBomItem);
            }

            // Unlike the ActiveBOM path, aliases here come only from the options, and there is no
            // provider lookup for other column names.
            systemBom.ColumnAliases.AddRange(
                manager.Options.ColumnsAliases.Select(a => new KeyValuePair<string, string>(a.Item1, a.Item2)));

            systemBom.Save(stream);

        }
    }
}
