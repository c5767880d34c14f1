/*
 * Builds a side-by-side BOM comparison model, split by variant, from a comparison manager's source
 * and target BOMs and its precomputed differences. The constructor exports both BOMs as SystemBOM
 * documents, reads the options, and prunes the difference list once. Build then takes the variants
 * the two sides share. For each variant it builds a left table and a right table (columns plus
 * items grouped by catalog id, with alternates attached to their parents), derives a diff table
 * from them, and trims the columns of all three tables to the allowed output parameters.
 */
using Melnotro.BOM.Export.JsonCompare.Helpers;
using Melnotro.BOM.Export.JsonCompare.Models;
using Melnotro.BOM.Options;
using Melnotro.BOM.Schema;
using Melnotro.Dxp.Classes;
using Newtonsoft.Json;
using OutputBomDifference = Melnotro.BOM.Export.JsonCompare.Models.OutputBomDifference;

namespace Melnotro.BOM.Export.JsonCompare;

public class BomCompareResultBuilder
{
    private readonly IBomCompareManagers bomComparisonManager;
    private readonly IBomManager sourceBomManager;
    private const string QuantityParameterName = "Quantity";
    /// <summary>
    /// Target side of the comparison; leftBom is the source side. Both are exported once in the
    /// constructor and reused for every variant.
    /// </summary>
    private readonly global::Melnotro.SystemBOM.SystemBom rightBom;
    private readonly global::Melnotro.SystemBOM.SystemBom leftBom;
    private readonly HashSet<string> rightVisibleColumns;
    private readonly HashSet<string> leftVisibleColumns;
    private const string ManufacturerParameterName = "Manufacturer";
    private const string SupplierParameterName = "Supplier";
    private const string VariantParameterName = "Variant";
    private const string CommentParameterName = "Comment";
    private const string DescriptionParameterName = "Description";
    private const string PriceParameterName = "Price";
    private const string DesignatorParameterName = "Designator";
    private const string LogicalDesignatorParameterName = "LogicalDesignator";
    /// <summary>
    /// Built and pruned once in the constructor, then handed to DiffBuilder for every variant.
    /// </summary>
    private readonly List<OutputBomDifference> bomDifferences;
    private const string SystemBomExporterName = "SystemBOM";
    private const string CatalogId = "%CATALOGID%";
    /// <summary>
    /// Backing field for Options. It and the parameter sets below are assigned only through the
    /// Options setter.
    /// </summary>
    private IBomCompareManagerOptions options_;
    private bool includeSystemParameters;
    private HashSet<string> parametersToCompare;
    private HashSet<string> parametersForOutput;

    /// <summary>
    /// Параметры, которые нужно игнорировать при сравнении параметров компонента с учетом варианта
    /// </summary>
    private HashSet<string> comparisonIgnoreParameters;

    public static BomComparisonV2 Build(
        IBomCompareManagers bomComparisonManager)
    {
        var builder = new BomCompareResultBuilder(bomComparisonManager);

        return builder.Build();
    }

    private BomCompareResultBuilder(IBomCompareManagers bomComparisonManager)
    {
        this.bomComparisonManager = bomComparisonManager;
        // Must run before FilterBomDifferences, because the setter fills the parameter sets that
        // the filter reads. If the manager's options are not IBomCompareManagerOptions, this is
        // null and every set becomes empty.
        Options = bomComparisonManager.Options as IBomCompareManagerOptions;
        sourceBomManager = bomComparisonManager.SourceBomManager;
        leftBom = GetSystemBom(bomComparisonManager.SourceBomManager);
        rightBom = GetSystemBom(bomComparisonManager.TargetBomManager);
        leftVisibleColumns = bomComparisonManager.SourceVisibleParameters.ToHashSet();
        rightVisibleColumns = bomComparisonManager.TargetVisibleParameters.ToHashSet();
        bomDifferences =
            bomComparisonManager.Differences.Select(x => new OutputBomDifference(x)).ToList();
        
        FilterBomDifferences(bomDifferences);
    }

    /// <summary>
    /// Prunes differences in four passes: keep only compared or output parameters, drop added or
    /// removed parameters if the options hide them, drop ignored prefixes, and finally remove
    /// Deleted entries that have nothing left.
    /// </summary>
    private void FilterBomDifferences(List<OutputBomDifference> differences)
    {
        var parametersToKeep = new HashSet<string>(parametersToCompare);
        parametersToKeep.UnionWith(parametersForOutput);

        // With no configured parameters, the visible columns of both sides become the filter. If
        // those are empty too, the name filter below is skipped entirely.
        if (!parametersToKeep.Any())
        {
            parametersToKeep.UnionWith(leftVisibleColumns);
            parametersToKeep.UnionWith(rightVisibleColumns);
        }

        if (parametersToKeep.Any())
        {
            foreach (var difference in differences)
            {
                // An entry survives if either its left or its right parameter has a kept name, so
                // one-sided (added or removed) parameters still pass.
                difference.DifferenceList = difference.DifferenceList.Where(x =>
                    x.Item1 != null && parametersToKeep.Contains(x.Item1.Name) ||
                    x.Item2 != null && parametersToKeep.Contains(x.Item2.Name)).ToList();
            }
        }

        // With no visible-column list, every parameter key on the BOM items counts, including
        // system keys such as %CATALOGID%.
        var leftColumns =
            leftVisibleColumns.Any() ? leftVisibleColumns 
            : leftBom.Items.SelectMany(x => x.Parameters).Select(x => x.Key).ToHashSet();
        
        var rightColumns =
            rightVisibleColumns.Any() ? rightVisibleColumns 
            : rightBom.Items.SelectMany(x => x.Parameters).Select(x => x.Key).ToHashSet();
            
        HashSet<string> parametersToDelete = new();

        // Added parameters exist only on the right. For example, left {A,B} and right {B,C} give C
        // here, and A in the removed case below. A null Options makes both comparisons false, so
        // nothing is deleted.
        if (Options?.ShowAddedParameters == false)
        {
            HashSet<string> tempSet = new(rightColumns);
            tempSet.ExceptWith(leftColumns);
            parametersToDelete.UnionWith(tempSet);
        }

        if (Options?.ShowRemovedParameters == false)
        {
            HashSet<string> tempSet = new(leftColumns);
            tempSet.ExceptWith(rightColumns);
            parametersToDelete.UnionWith(tempSet);
        }

        RemoveParametersToDelete(differences, parametersToDelete);
        RemoveIgnoreParameters(differences);

        // Walks backwards so RemoveAt does not shift indices that are still to be visited.
        for (int index = differences.Count - 1; index >= 0; index--)
        {
            OutputBomDifference outputBomDifference = differences[index];
            if (!outputBomDifference.DifferenceList.Any() 
                && outputBomDifference.State == BomCompareState.Deleted)
            {
                differences.RemoveAt(index);
            }
        }
    }

    /// <summary>
    /// Drops an entry if either side's name is in the set, unlike the inclusive name filter above.
    /// </summary>
    private static void RemoveParametersToDelete(List<OutputBomDifference> differences,
        HashSet<string> parametersToDelete)
    {
        if (!parametersToDelete.Any())
        {
            return;
        }

        foreach (var difference in differences)
        {
            difference.DifferenceList =
                difference.DifferenceList.Where(x => (x.Item1 == null || !parametersToDelete.Contains(x.Item1.Name)) &&
                                                     (x.Item2 == null ||
                                                      !parametersToDelete.Contains(x.Item2.Name))).ToList();
        }
    }
    
    /// <summary>
    /// Matches by prefix, not by exact name: an ignore entry "Price" also removes "Price@V1" and
    /// "PriceBreak".
    /// </summary>
    private void RemoveIgnoreParameters(List<OutputBomDifference> differences)
    {
        if (!comparisonIgnoreParameters.Any())
        {
            return;
        }

        foreach (var difference in differences)
        {
            difference.DifferenceList =
                difference.DifferenceList.Where(x => (x.Item1 == null || !comparisonIgnoreParameters.Any(ignoreParameter => x.Item1.Name.StartsWith(ignoreParameter))) &&
                    (x.Item2 == null || !comparisonIgnoreParameters.Any(ignoreParameter => x.Item2.Name.StartsWith(ignoreParameter)))).ToList();
        }
    }
    
    /// <summary>
    /// The setter caches the option values into sets. An option list that is null yields an empty
    /// set, so later code never has to check these sets for null.
    /// </summary>
    private IBomCompareManagerOptions Options
    {
        get => options_;
        set
        {
            options_ = value;
            includeSystemParameters = value?.IncludeSystemParameters ?? false;
            parametersToCompare = new HashSet<string>(value?.ParametersForComparison ?? Enumerable.Empty<string>());
            parametersForOutput = new HashSet<string>(value?.AllowedParameters ?? Enumerable.Empty<string>());
            comparisonIgnoreParameters  = new HashSet<string>(value?.ComparisonIgnoreParameters  ?? Enumerable.Empty<string>());
        }
    }

    /// <summary>
    /// Produces one Variant model per shared variant name, in the order returned by
    /// GetVariantsIntersection.
    /// </summary>
    private BomComparisonV2 Build()
    {
        var variants = GetVariantsIntersection();

        var result = new BomComparisonV2();

        foreach (var variant in variants)
        {
            var variantModel = BuildVariant(variant);
            result.Variants.Add(variantModel);
        }

        return result;
    }

    /// <summary>
    /// Serializes the manager's BOM through the SystemBOM exporter into memory and parses it back.
    /// The stream is rewound first because Load reads from the current position.
    /// </summary>
    private global::Melnotro.SystemBOM.SystemBom GetSystemBom(IBomManager manager)
    {
        global::Melnotro.SystemBOM.SystemBom systemBom;
        using (var stream = new MemoryStream())
        {
            manager.Export(SystemBomExporterName, stream, null);
            stream.Position = 0;

            systemBom = global::Melnotro.SystemBOM.SystemBom.Load(stream);
        }

        return systemBom;
    }

    /// <summary>
    /// When the source is compared against all variants, both lists come from the right BOM, so the
    /// result is simply the target's variants. Intersect keeps the first list's order and removes
    /// duplicates.
    /// </summary>
    private List<string> GetVariantsIntersection()
    {
        List<string> leftBomVariants = bomComparisonManager.CompareSourceWithAllVariants
            ? GetSystemBomVariants(rightBom)
            : GetSystemBomVariants(leftBom);
        List<string> rightBomVariants = GetSystemBomVariants(rightBom);

        return leftBomVariants.Intersect(rightBomVariants).ToList();
    }

    /// <summary>
    /// Its length (9) is the number of characters stripped from "Quantity@V1" to get "V1".
    /// </summary>
    private const string variantQuantityPrefix = "Quantity@";

    /// <summary>
    /// Derives variant names from quantity keys whose value parses as a nonzero unsigned integer:
    /// "Quantity" maps to the empty default-variant name, and "Quantity@V1" maps to "V1". If
    /// nothing qualifies, the empty name is returned, so at least one variant is always built.
    /// </summary>
    private List<string> GetSystemBomVariants(global::Melnotro.SystemBOM.SystemBom systemBom)
    {
        var variants = systemBom.Items
            .SelectMany(x => x.Parameters)
            .Where(x => x.Key.StartsWith(QuantityParameterName))
            .Where(x => uint.TryParse(x.Value, out uint value) && value != 0)
            .Select(x => x.Key.Equals(QuantityParameterName) ? String.Empty : x.Key.Substring(variantQuantityPrefix.Length))
            .Distinct()
            .ToList();

        if (!variants.Any())
        {
            variants.Add(String.Empty);
        }

        return variants;
    }

    /// <summary>
    /// In all-variants mode the left table always uses the source repository's current variant,
    /// while the right table follows variantName.
    /// </summary>
    private Variant BuildVariant(string variantName)
    {
        string leftBomVariantName = bomComparisonManager.CompareSourceWithAllVariants
            ? sourceBomManager.Repository.CurrentVariant
            : variantName;
        var left = BuildRevision(leftBom, leftBomVariantName, leftVisibleColumns);
        var right = BuildRevision(rightBom, variantName, rightVisibleColumns);
        // The diff is built before any column filtering, so DiffBuilder sees every parameter. The
        // three tables are trimmed afterwards, and the diff trimming reads the already-trimmed
        // left and right column sets.
        var diff = DiffBuilder.BuildDiff(left, right, bomDifferences, variantName);

        FilterColumns(left);
        FilterColumns(right);
        FilterDiffColumns(left, right, diff);
        return new Variant
        {
            Name = variantName,
            Data = new VariantData
            {
                Left = left,
                Right = right,
                Diff = diff
            }
        };
    }

    /// <summary>
    /// Copies the BOM-level totals and settings, then adds the columns and the items for the given
    /// variant.
    /// </summary>
    private BomTable BuildRevision(global::Melnotro.SystemBOM.SystemBom bom, string variantName, HashSet<string> visibleColumns)
    {
        var table = new BomTable()
        {
            ProductionQuantity = bom.ProductionQuantity,
            Currency = bom.Currency,
            MultiVariant = bom.MultiVariant,
            DocumentDate = bom.DocumentDate,
            ActualPriceTotal = bom.ActualPriceTotal,
            ActualPricePerBoard = bom.ActualPricePerBoard,
            TargetPriceTotal = bom.TargetPriceTotal,
            TargetPricePerBoard = bom.TargetPricePerBoard,
            SolutionsPerItem = bom.SolutionsPerItem,
            SuppliersPerSolution = bom.SuppliersPerSolution
        };
        BuildColumns(bom, visibleColumns, table);
        var items = BuildItems(bom, variantName);
        table.Items.AddRange(items);
        return table;
    }

    /// <summary>
    /// Column rules, in order: skip columns outside a non-empty visible set, skip variant-specific
    /// "name@variant" columns, skip columns that ManufacturerFiller supplies, skip raw
    /// Manufacturer/Supplier columns when manufacturer columns exist, and skip Variant. The
    /// filler's columns, Designator, the widths and the sort are then applied in that order.
    /// </summary>
    private void BuildColumns(global::Melnotro.SystemBOM.SystemBom bom, HashSet<string> visibleColumns,
        BomTable result)
    {
        List<Column> manufacturerColumns = ManufacturerFiller.GetColumns(bom).ToList();
        var manufacturerColumnNames = manufacturerColumns.Select(x => x.Name).ToHashSet();

        var bomColumns = BuildBomColumns(bom);

        foreach (var column in bomColumns)
        {
            if (visibleColumns.Any() && visibleColumns.Contains(column.Name) == false)
            {
                continue;
            }

            if (column.Name.Contains('@'))
            {
                continue;
            }

            if (manufacturerColumnNames.Contains(column.Name))
            {
                // Значение колонки должно браться из манифактуров
                continue;
            }

            if (manufacturerColumns.Any() &&
                (column.Name.StartsWith(ManufacturerParameterName, StringComparison.InvariantCultureIgnoreCase) ||
                 column.Name.StartsWith(SupplierParameterName, StringComparison.InvariantCultureIgnoreCase)))
            {
                // Постфиксы уже учтены, дубли колонок не создаем
                continue;
            }

            if (column.Name.Equals(VariantParameterName, StringComparison.InvariantCultureIgnoreCase))
            {
                continue;
            }

            result.Columns.Add(column);
        }

        result.Columns.AddRange(manufacturerColumns);
        // Added before SetColumnWidths so that a newly created Designator column also gets its
        // width.
        AddDesignatorColumn(result.Columns);
        SetColumnWidths(result.Columns);
        ColumnsSorter.SortColumns(result.Columns);
    }

    /// <summary>
    /// Forces Designator to be visible by default, creating the column if no case-insensitive match
    /// exists.
    /// </summary>
    private void AddDesignatorColumn(List<Column> columns)
    {
        var designatorColumn =
            columns.FirstOrDefault(x => x.Name.Equals(DesignatorParameterName, StringComparison.InvariantCultureIgnoreCase));

        if (designatorColumn != null)
        {
            designatorColumn.DefaultVisibility = true;
        }
        else
        {
            columns.Add(new Column
            {
                Name = DesignatorParameterName,
                Alias = DesignatorParameterName,
                DefaultVisibility = true
            });
        }
    }

    /// <summary>
    /// Overrides widths from BuildBomColumns for five names, matched exactly and case-sensitively.
    /// Percent values apply to the text columns; Quantity and Price get "60" with no percent sign.
    /// </summary>
    private void SetColumnWidths(List<Column> resultColumns)
    {
        foreach (var column in resultColumns)
        {
            switch (column.Name)
            {
                case CommentParameterName:
                    column.DefaultWidth = "15%";
                    break;
                case DescriptionParameterName:
                    column.DefaultWidth = "25%";
                    break;
                case DesignatorParameterName:
                    column.DefaultWidth = "22%";
                    break;
                case QuantityParameterName:
                    column.DefaultWidth = "60";
                    break;
                case PriceParameterName:
                    column.DefaultWidth = "60";
                    break;
            }
        }
    }

    /// <summary>
    /// One column per distinct non-system parameter key across all items. The alias falls back to
    /// the key, and a stored width of 0 becomes "100".
    /// </summary>
    private IEnumerable<Column> BuildBomColumns(global::Melnotro.SystemBOM.SystemBom bom)
    {
        return bom.Items
            .SelectMany(GetNonSystemParameters)
            .Select(x => x.Key)
            .Distinct()
            .Select(x => new Column
            {
                Name = x,
                Alias = bom.ColumnAliases.ContainsKey(x) ? bom.ColumnAliases[x] : x,
                DefaultWidth = bom.ColumnWidths[x] == 0 ? "100" : bom.ColumnWidths[x].ToString(),
                DefaultVisibility = IsColumnVisibleByDefault(x),
                IsManufacturerColumn = x.StartsWith(ManufacturerParameterName, StringComparison.InvariantCultureIgnoreCase),
                IsSupplierColumn = x.StartsWith(SupplierParameterName, StringComparison.InvariantCultureIgnoreCase),
            }).Select(x =>
            {
                // Numbered columns such as "Manufacturer 2" get index 2. A name without trailing
                // digits gets null.
                if (x.IsManufacturerColumn)
                {
                    x.ManufacturerIndex = TryExtractNumberSuffix(x.Name);
                }

                if (x.IsSupplierColumn)
                {
                    x.SupplierIndex = TryExtractNumberSuffix(x.Name);
                }

                return x;
            });
    }

    /// <summary>
    /// Collects the trailing digits right to left, so "Supplier12" gives "12" and then 12. No
    /// trailing digits leaves an empty string, the parse fails, and the result is null; a digit run
    /// too large for int also returns null.
    /// </summary>
    private int? TryExtractNumberSuffix(string s)
    {
        var number = "";

        for (int i = s.Length - 1; i >= 0; i--)
        {
            var ch = s[i];
            if (ch >= '0' && ch <= '9')
            {
                number = ch + number;
                continue;
            }

            break;
        }

        return int.TryParse(number, out var result)
            ? result
            : null;
    }

    private IEnumerable<KeyValuePair<string, string>> GetNonSystemParameters(global::Melnotro.SystemBOM.BomItem bomItem)
    {
        // Keys beginning with "%" (for example %CATALOGID%) and the "#" key are internal and never
        // become columns.
        return bomItem.Parameters.Where(x => !x.Key.StartsWith("%") && x.Key != "#");
    }

    private bool IsColumnVisibleByDefault(string argName)
    {
        // These five names are shown by default, compared case-insensitively under the current
        // culture.
        if (argName.Equals(CommentParameterName, StringComparison.CurrentCultureIgnoreCase)
            || argName.Equals(DescriptionParameterName, StringComparison.CurrentCultureIgnoreCase)
            || argName.Equals(PriceParameterName, StringComparison.CurrentCultureIgnoreCase)
            || argName.Equals(QuantityParameterName, StringComparison.CurrentCultureIgnoreCase)
            || argName.Equals(DesignatorParameterName, StringComparison.CurrentCultureIgnoreCase))

        {
            return true;
        }

        // Numbered manufacturer and part-number columns are shown when
        // Schema.ParameterName.TryExtractNumberSuffix finds a suffix for that prefix.
        if (IsPrefixWithNumberColumnName(argName, ManufacturerParameterName)
            || IsPrefixWithNumberColumnName(argName, "Manufacturer Part Number"))
        {
            return true;
        }


        return false;
    }

    private bool IsPrefixWithNumberColumnName(string argName, string prefix)
    {
        return Schema.ParameterName.TryExtractNumberSuffix(prefix, argName) != null;
    }

    /// <summary>
    /// Top-level items of the variant are merged per catalog id: the first item in a group supplies
    /// the parameters, and every item in it becomes an instance. Items without %CATALOGID% are
    /// dropped. Alternates are grouped the same way and attached to the parent whose instance id
    /// matches their ParentId.
    /// </summary>
    private IEnumerable<Models.Item> BuildItems(global::Melnotro.SystemBOM.SystemBom bom, string variantName)
    {
        var bomItemsWithoutParent =
            bom.Items.Where(x => string.IsNullOrEmpty(x.ParentId)).Where(x => BomItemBelongsToVariant(x, variantName));

        var parentItems = GroupedItemsByCatalogId(bomItemsWithoutParent).Select(x =>
            BuildItem(x.First(), GetInstances(x), variantName, bom)).ToList();

        foreach (var parentItem in parentItems)
        {
            DesignatorHelper.SetDesignatorsAndQuantityToItem(parentItem, parentItem.Instances);
        }

        var items = new Dictionary<string, Models.Item>();

        foreach (var parentItem in parentItems)
        {
            foreach (var instance in parentItem.Instances)
            {
                // Indexes every instance id of a parent, so an alternate may reference any one of
                // the grouped items. Keys use the long's canonical string, so a ParentId such as
                // "007" would not match id 7.
                items[instance.Id.ToString()] = parentItem;
            }
        }

        var alternateItems = bom.Items.Where(x => !string.IsNullOrEmpty(x.ParentId)).Where(x => BomItemBelongsToVariant(x, variantName));

        // Lazy: the grouping and BuildItem calls run only when the loop below enumerates them.
        var alternates =
            GroupedItemsByCatalogId(alternateItems).Select(x =>
                new
                {
                    Id = x.First().Id,
                    ParentId = x.First().ParentId,
                    Value = BuildItem(x.First(), GetInstances(x), variantName, bom)
                });

        foreach (var alternateItem in alternates)
        {
            if (!items.ContainsKey(alternateItem.ParentId))
            {
                Logger.Warn("The alternate parent hasn't found. AlternateId = " + alternateItem.Id +
                            ", AlternateParentId = " + alternateItem.ParentId);
                continue;
            }

            var alternate = alternateItem.Value;
            // An alternate has no placements of its own, so its designator is cleared and its
            // quantity is set to the parent's instance count.
            DeleteDesignator(alternate);

            var item = items[alternateItem.ParentId];
            alternateItem.Value.Parameters[QuantityParameterName] = item.Instances.Count.ToString();
            item.Alternates.Add(alternateItem.Value);
        }

        return parentItems;
    }

    /// <summary>
    /// An item belongs to a variant only if "Quantity" (default variant) or "Quantity@variant" is
    /// present and parses to a positive int. A missing key or a non-numeric value excludes the
    /// item.
    /// </summary>
    private bool BomItemBelongsToVariant(global::Melnotro.SystemBOM.BomItem bomItem, string variantName)
    {
        string quantityKey = string.IsNullOrEmpty(variantName) 
            ? QuantityParameterName 
            : QuantityParameterName + "@" + variantName;

        if (bomItem.Parameters.TryGetValue(quantityKey, out string quantity))
        {
            if (int.TryParse(quantity, out int value) && value > 0)
            {
                return true;
            }

            return false;
        }
        return false;
    }

    private void DeleteDesignator(Models.Item alternate)
    {
        alternate.Parameters[DesignatorParameterName] = string.Empty;
    }

    private IEnumerable<IGrouping<string, global::Melnotro.SystemBOM.BomItem>> GroupedItemsByCatalogId(
        IEnumerable<global::Melnotro.SystemBOM.BomItem> items)
    {
        return items.Where(x => x.Parameters.ContainsKey(CatalogId)).GroupBy(x => x.Parameters[CatalogId]);
    }

    /// <summary>
    /// Items whose Id is not a valid long are logged and left out, so a group can end up with fewer
    /// instances than items, or with none.
    /// </summary>
    private List<ItemInstance> GetInstances(IEnumerable<global::Melnotro.SystemBOM.BomItem> bomItems)
    {
        var instances = new List<ItemInstance>();

        foreach (var bomItem in bomItems)
        {
            if (long.TryParse(bomItem.Id, out long id))
            {
                bomItem.Parameters.TryGetValue(LogicalDesignatorParameterName, out var logicalDesignator);

                if (string.IsNullOrEmpty(logicalDesignator))
                {
                    // With no LogicalDesignator parameter, or an empty one, the physical
                    // designator stands in.
                    logicalDesignator = bomItem.Designator;
                }

                instances.Add(new ItemInstance()
                {
                    Id = id,
                    Designator = bomItem.Designator,
                    LogicalDesignator = logicalDesignator
                });
            }
            else
            {
                Logger.Warn("The item id is not a number. ItemId = " + bomItem.Id);
            }

        }

        return instances;
    }

    private Models.Item BuildItem(global::Melnotro.SystemBOM.BomItem bomItem, List<ItemInstance> instances,
        string variantName, global::Melnotro.SystemBOM.SystemBom bom)
    {
        // The item id is that of its first instance, or 0 when no instance has a numeric id.
        var item = new Models.Item
        {
            Id = instances?.FirstOrDefault()?.Id ?? 0,
            Instances = instances
        };

        item.Parameters.AddRange(FilterParametersByVariant(bomItem.Parameters, variantName));

        ManufacturerFiller.AddManufacturers(item, bomItem.Manufacturers, bom);

        return item;
    }

    /// <summary>
    /// Flattens per-variant overrides into base names and drops every "@" key. For example,
    /// {Comment:"10k", Comment@V1:"22k"} with variant V1 yields Comment:"22k". With the empty
    /// variant name, base values pass through unchanged.
    /// </summary>
    private IEnumerable<KeyValuePair<string, string>> FilterParametersByVariant(
        Dictionary<string, string> parameters,
        string variantName)
    {
        foreach (var parameter in parameters)
        {
            var name = parameter.Key;

            if (name.Contains('@'))
            {
                continue;
            }

            if (String.IsNullOrEmpty(variantName))
            {
                yield return parameter;
                continue;
            }

            var variantParameterName = name + "@" + variantName;
            if (parameters.TryGetValue(variantParameterName, out string variantParameterValue))
            {
                yield return new KeyValuePair<string, string>(name, variantParameterValue);
            }
            else
            {
                yield return parameter;
            }
        }
    }

    /// <summary>
    /// Uses the configured output parameters as the visible set.
    /// </summary>
    private void FilterColumns(BomTable table)
    {
        FilterColumns(table, parametersForOutput);
    }

    /// <summary>
    /// Removes item parameters and columns not in the resolved visible set. If that set is null or
    /// empty, the table is left as it is.
    /// </summary>
    private void FilterColumns(BomTable table, HashSet<string> inputVisibleColumns)
    {
        var visibleColumns = GetVisibleColumns(table, inputVisibleColumns);

        for (int i = table.Items.Count - 1; i >= 0; i--)
        {
            var item = table.Items[i];

            if (visibleColumns != null && visibleColumns.Any())
            {
                foreach (var key in item.Parameters.Select(x => x.Key).ToList())
                {
                    if (visibleColumns.Contains(key) == false)
                    {
                        item.Parameters.Remove(key);
                    }
                }
            }
        }

        for (int i = table.Columns.Count - 1; i >= 0; i--)
        {
            var column = table.Columns[i];

            if (visibleColumns != null && visibleColumns.Any())
            {
                if (visibleColumns.Contains(column.Name) == false)
                {
                    table.Columns.RemoveAt(i);
                }
            }
        }
    }

    /// <summary>
    /// With no explicit list, the table's own columns plus "#" are kept, which strips system
    /// parameters from items. When system parameters are included, an empty or null set comes back
    /// and disables filtering.
    /// </summary>
    private HashSet<string> GetVisibleColumns(BomTable table, HashSet<string> inputVisibleColumns)
    {
        var visibleColumns = inputVisibleColumns?.ToHashSet();

        if (visibleColumns == null || visibleColumns.Any() == false)
        {
            if (!includeSystemParameters)
            {
                visibleColumns = table.Columns.Select(x => x.Name).ToHashSet();
                visibleColumns.Add("#");
            }
        }

        return visibleColumns;
    }

    /// <summary>
    /// Without options the diff keeps all its columns. When either flag is off, the candidate names
    /// (output parameters, or else the diff's columns) lose those found only in right (added) or
    /// only in left (removed). If nothing survives, GetVisibleColumns falls back to the diff's own
    /// columns.
    /// </summary>
    private void FilterDiffColumns(BomTable left, BomTable right, BomTable diff)
    {
        if (Options == null)
        {
            return;
        }

        if (Options.ShowAddedParameters && Options.ShowRemovedParameters)
        {
            FilterColumns(diff);
            return;
        }


        var leftColumns = left.Columns.Select(x => x.Name).ToHashSet();
        var rightColumns = right.Columns.Select(x => x.Name).ToHashSet();
        var inputVisibleColumns = parametersForOutput?.Any() != true
            ? diff.Columns.Select(x => x.Name)
            : parametersForOutput;
        var visibleColumns = new HashSet<string>();

        foreach (var inputVisibleColumn in inputVisibleColumns)
        {
            if (Options.ShowAddedParameters == false)
            {
                if (rightColumns.Contains(inputVisibleColumn)
                    && leftColumns.Contains(inputVisibleColumn) == false)
                {
                    continue;
                }
            }

            if (Options.ShowRemovedParameters == false)
            {
                if (leftColumns.Contains(inputVisibleColumn)
                    && rightColumns.Contains(inputVisibleColumn) == false)
                {
                    continue;
                }
            }

            visibleColumns.Add(inputVisibleColumn);
        }

        FilterColumns(diff, visibleColumns);
    }
}
