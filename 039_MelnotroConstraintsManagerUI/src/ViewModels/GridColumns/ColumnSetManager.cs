/*
 * Builds the grid column layout for constraint rules by reflecting over the concrete BaseRule
 * types that carry ExportRuleAttribute. FillMapping scans that assembly once and caches a rule
 * name to rule type map, and every public builder calls it first. BuildGridBands turns each mapped
 * rule into a band after three fixed leading bands. The band holds either group child bands or
 * flat property columns, taken from the ExportPropertyAttribute marks on the rule's public
 * properties. While doing so, BuildGridBands records which rule names belong to each
 * ScopeGroupType. IsColumnAvailableForConstraintsGroup reads that record, so it only recognises
 * rule columns after BuildGridBands has run.
 */
using Melnotro.ConstraintsManager.Abstractions.DataModel;
using Melnotro.ConstraintsManager.Implementation.Attributes;
using Melnotro.ConstraintsManager.UI.Models.Rules;

namespace Melnotro.ConstraintsManager.UI.ViewModels.GridColumns;

public static class ColumnSetManager
{
    /// <summary>
    /// Rule name from ExportRuleAttribute mapped to the rule type; filled once by FillMapping and
    /// read by the band and column builders.
    /// </summary>
    private static readonly Dictionary<string, Type> RuleNameToRuleTypeMap = new();

    /// <summary>
    /// Scope group mapped to the rule names declared for it, filled only inside BuildGridBands and
    /// queried by IsColumnAvailableForConstraintsGroup.
    /// </summary>
    private static readonly Dictionary<ScopeGroupType, List<string>> ConstraintGroupToRuleMap = new();
    private static readonly object SyncObj = new();
    private static bool isReadyMapping;
    /// <summary>
    /// Joins a band name and a property key into a column Id, as in "RuleA|Width".
    /// </summary>
    public const char ModelSeparator = '|';

    /// <summary>
    /// The flag is checked once before taking the lock and again inside it, so concurrent first
    /// callers scan the assembly only once. If two types export the same rule name, the first one
    /// found is kept.
    /// </summary>
    private static void FillMapping()
    {
        if (!isReadyMapping)
        {
            lock (SyncObj)
            {
                if (!isReadyMapping)
                {
                    var baseRuleType = typeof(BaseRule);
                    var ctorTypes = baseRuleType.Assembly
                        .GetExportedTypes()
                        .Where(p => baseRuleType.IsAssignableFrom(p)
                        && p.IsAbstract == false
                        && Attribute.IsDefined(p, typeof(ExportRuleAttribute))).ToArray();
                    foreach (var type in ctorTypes)
                    {
                        var exportAttr = (ExportRuleAttribute)Attribute.GetCustomAttribute(type, typeof(ExportRuleAttribute));
                        if (!RuleNameToRuleTypeMap.ContainsKey(exportAttr.Name))
                        {
                            RuleNameToRuleTypeMap.Add(exportAttr.Name, type);
                        }
                    }

                    isReadyMapping = true;
                }
            }
        }
    }

    /// <summary>
    /// A band's sort index is the rule class value times 100 plus the rule's position in the map; a
    /// class value of 2 at position 5 gives 205. The default bands use 0, and OrderBy is stable, so
    /// they stay ahead of any band that also sorts at 0.
    /// </summary>
    public static IEnumerable<ColumnBandViewModel> BuildGridBands()
    {
        FillMapping();
        var ruleTypes = RuleNameToRuleTypeMap.Values.ToArray();
        var result = new List<ColumnBandViewModel>(ruleTypes.Length + 2);
        AddDefaultColumns(result);
        for (var index = 0; index < RuleNameToRuleTypeMap.Values.Count; index++)
        {
            var exportAttr = (ExportRuleAttribute)Attribute.GetCustomAttribute(ruleTypes[index],
                typeof(ExportRuleAttribute));
            if (exportAttr.RuleGroupTypes != null)
            {
                foreach (var ruleGroup in exportAttr.RuleGroupTypes)
                {
                    if (!ConstraintGroupToRuleMap.ContainsKey(ruleGroup))
                    {
                        ConstraintGroupToRuleMap.Add(ruleGroup, new List<string>());
                    }

                    ConstraintGroupToRuleMap[ruleGroup].Add(exportAttr.Name);
                }
            }

            // A rule whose exported properties have group keys gets one nested band per group;
            // otherwise its properties become columns directly under the rule band.
            var childBands = GetUniqueChildBands(exportAttr.Name, ruleTypes[index]);
            ColumnBandViewModel band;
            if (childBands.Count == 0)
            {
                var ruleColumns = GetUniqueColumns(exportAttr.Name, ruleTypes[index]);
                band = new ColumnBandViewModel(exportAttr.Name,
                    exportAttr.Description,
                    true,
                    (int)exportAttr.RuleClassType * 100 + index,
                    ruleColumns);
            }
            else
            {
                band = new ColumnBandViewModel(exportAttr.Name,
                    exportAttr.Description,
                    true,
                    (int)exportAttr.RuleClassType * 100 + index,
                    childBands);
            }

            band.RuleClassType = exportAttr.RuleClassType;
            result.Add(band);
        }
        return result.OrderBy(x => x.SortIndex).ToList();
    }

    /// <summary>
    /// A null band name makes the column Id equal to columnName; the description falls back to the
    /// name.
    /// </summary>
    public static ColumnViewModel BuildCustomColumn(string columnName,
        string description = null, bool visible = false, int visualOrder = 0, double size = 120.0d,
                bool isFixedSize = false, DevExpress.Xpf.Grid.FixedStyle fixedStyle = DevExpress.Xpf.Grid.FixedStyle.None,
                bool isReadOnly = false)
    {
        return new ColumnViewModel(null, columnName, description ?? columnName, visible, visualOrder, fixedStyle)
        {
            Size = size,
            IsFixedSize = isFixedSize,
            IsReadOnly = isReadOnly
        };
    }

    /// <summary>
    /// Returns an empty sequence for a null, empty or unknown rule name. The columns are flat: each
    /// display name is prefixed with its group key when one is set, and each sort index is the
    /// property order plus 100, so order 3 sorts at 103.
    /// </summary>
    public static IEnumerable<ColumnViewModel> BuildGridColumnsForRule(string rule)
    {
        FillMapping();
        if (string.IsNullOrEmpty(rule) || !RuleNameToRuleTypeMap.ContainsKey(rule))
        {
            return Melnotro.ConstraintsManager.Infrastructure.CollectionExtensions.Empty<ColumnViewModel>();
        }

        var result = new List<ColumnViewModel>();
        var ruleType = RuleNameToRuleTypeMap[rule];
        var properties = ruleType.GetProperties();
        for (var index = 0; index < properties.Length; index++)
        {
            if (Attribute.IsDefined(properties[index], typeof(ExportPropertyAttribute)))
            {
                var exportAttr = (ExportRuleAttribute)Attribute.GetCustomAttribute(ruleType,
                    typeof(ExportRuleAttribute));
                var exportPropertyAttr = (ExportPropertyAttribute)Attribute.GetCustomAttribute(properties[index],
                    typeof(ExportPropertyAttribute));
                // The first property with a given key wins; later duplicates are skipped.
                if (result.All(x => x.Id != exportPropertyAttr.PropertyKey))
                {
                    var displayName = string.IsNullOrEmpty(exportPropertyAttr.GroupKey)
                        ? exportPropertyAttr.Description
                        : $"{exportPropertyAttr.GroupKey} {exportPropertyAttr.Description}";
                    var column = new ColumnViewModel(exportAttr.Name, exportPropertyAttr.PropertyKey, displayName,
                        true, exportPropertyAttr.Order + 100);
                    column.Size = 150.0d;
                    result.Add(column);
                }
            }
        }

        // One column with an empty display name is dropped when there are other columns, but a
        // lone unnamed column is kept.
        var firstUnnamedBandColumn = result.FirstOrDefault(x => string.IsNullOrEmpty(x.DisplayName));
        if (result.Count > 1 && firstUnnamedBandColumn != null)
        {
            result.Remove(firstUnnamedBandColumn);
        }

        return result.OrderBy(x => x.SortIndex).ToList();
    }

    //Add only non generic columns
    private static void AddDefaultColumns(List<ColumnBandViewModel> result)
    {
        // An empty description gives the Name column an empty caption; the other two default
        // columns start hidden.
        AddCustomColumn("Name", result, "", true, 0, 120.0d, false, DevExpress.Xpf.Grid.FixedStyle.Left);
        AddCustomColumn("ConstraintsType", result, null, false, 0, 120.0d, false, DevExpress.Xpf.Grid.FixedStyle.Left);
        AddCustomColumn("VisualOrder", result, null, false, 0, 120.0d, false, DevExpress.Xpf.Grid.FixedStyle.Left);
    }

    /// <summary>
    /// Wraps a single column in its own band of the same name, so the leading default columns can
    /// sit beside the rule bands in one list.
    /// </summary>
    private static void AddCustomColumn(string columnName,
        List<ColumnBandViewModel> collection,
        string description = null, bool visible = false, int visualOrder = 0, double size = 120.0d,
                bool isFixedSize = false, DevExpress.Xpf.Grid.FixedStyle fixedStyle = DevExpress.Xpf.Grid.FixedStyle.Left)
    {
        var column = new ColumnViewModel(null, columnName, description ?? columnName, visible, visualOrder, DevExpress.Xpf.Grid.FixedStyle.Left)
        {
            Size = size,
            IsFixedSize = isFixedSize,
        };
        var band = new ColumnBandViewModel(columnName,
            description ?? columnName,
            visible,
            visualOrder,
            new[] { column }, fixedStyle);
        collection.Add(band);
    }

    /// <summary>
    /// Only properties with a non-null group key produce bands, and each key yields one band
    /// holding all of its properties. The counter rises with each grouped property, not with each
    /// group. For orders A(g1), B(g1) and C(g2), g1 gets 1 and g2 gets 3. An empty list makes
    /// BuildGridBands fall back to flat columns.
    /// </summary>
    private static List<ColumnBandViewModel> GetUniqueChildBands(string bandName, Type ruleType)
    {
        var properties = ruleType.GetProperties();
        var exportAttributes = new List<ExportPropertyAttribute>();
        for (var index = 0; index < properties.Length; index++)
        {
            if (Attribute.IsDefined(properties[index], typeof(ExportPropertyAttribute)))
            {
                var exportPropertyAttr = (ExportPropertyAttribute)Attribute.GetCustomAttribute(properties[index],
                    typeof(ExportPropertyAttribute));
                exportAttributes.Add(exportPropertyAttr);
            }
        }

        var result = new List<ColumnBandViewModel>(exportAttributes.Count);
        var sortIndex = 1;
        foreach (var exportPropertyAttribute in exportAttributes.OrderBy(x => x.Order))
        {
            if (exportPropertyAttribute.GroupKey != null)
            {
                if (result.All(x => x.Id != exportPropertyAttribute.GroupKey))
                {
                    // The Select is lazy, so the group's columns are created each time the band
                    // enumerates this sequence.
                    var columnsDisplay = exportAttributes
                        .Where(x => x.GroupKey == exportPropertyAttribute.GroupKey)
                        .Select(x => new ColumnViewModel(bandName,
                            x.PropertyKey, x.Description, true, x.Order));
                    result.Add(new ColumnBandViewModel(exportPropertyAttribute.GroupKey,
                        exportPropertyAttribute.GroupKey, true, sortIndex, columnsDisplay));
                }

                sortIndex += 1;
            }
        }

        return result.OrderBy(x => x.SortIndex).ToList();
    }

    /// <summary>
    /// Each column Id is bandName|PropertyKey; its sort index is the raw property order, which
    /// keeps rule columns ordered as their attributes declare.
    /// </summary>
    private static IEnumerable<ColumnViewModel> GetUniqueColumns(string bandName, Type ruleType)
    {
        var result = new List<ColumnViewModel>();
        var properties = ruleType.GetProperties();
        for (var index = 0; index < properties.Length; index++)
        {
            if (Attribute.IsDefined(properties[index], typeof(ExportPropertyAttribute)))
            {
                var exportPropertyAttr = (ExportPropertyAttribute)Attribute.GetCustomAttribute(properties[index],
                    typeof(ExportPropertyAttribute));
                if (result.All(x => x.Id != exportPropertyAttr.PropertyKey))
                {
                    var column = new ColumnViewModel(bandName,
                        exportPropertyAttr.PropertyKey, exportPropertyAttr.Description, true, exportPropertyAttr.Order);
                    result.Add(column);
                }
            }
        }

        var firstUnnamedBandColumn = result.FirstOrDefault(x => string.IsNullOrEmpty(x.DisplayName));
        if (result.Count > 1
                && firstUnnamedBandColumn != null)
        {
            result.Remove(firstUnnamedBandColumn);
        }

        return result.OrderBy(x => x.SortIndex).ToList();
    }

    /// <summary>
    /// The All group and the Name and ConstraintSet columns are always available. Any other column
    /// id must match a rule name that BuildGridBands recorded for the group.
    /// </summary>
    public static bool IsColumnAvailableForConstraintsGroup(ScopeGroupType groupType, string? columnId)
    {
        if (groupType == ScopeGroupType.All
            || columnId == "Name"
            || columnId == "ConstraintSet")
        {
            return true;
        }

        return ConstraintGroupToRuleMap.ContainsKey(groupType) && ConstraintGroupToRuleMap[groupType].Contains(columnId);

    }
}
