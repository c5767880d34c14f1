/*
 * Base for constraint-set adapters that show details as rows. The constructor turns every rule in
 * the map into named items and merges them by name. A subclass constructor then calls CreateItem
 * to look names up and AddRow to append rows, so Rows keeps the order in which the subclass adds
 * them.
 */
using System.Collections.Generic;
using System.Linq;
using ConstraintsManager.Contracts.DataModels.Rules;

namespace ConstraintsManager.UI.ViewModels.Common.ImportExportConstraintSets.ConstraintSetAdapters
{
    public abstract class ConstraintSetDataEntityWithRows : ConstraintSetDataEntity
    {
        public IReadOnlyList<RowInfo> Rows => rows;
        private readonly List<RowInfo> rows = new List<RowInfo>();
        /// <summary>
        /// Stays null when the constructor gets a null map. CreateItem then throws, because
        /// GetValueOrDefault rejects a null dictionary.
        /// </summary>
        private readonly Dictionary<string, string> detailsByName;

        protected ConstraintSetDataEntityWithRows(IReadOnlyDictionary<RuleType, IRuleData> rulesByTypeMap)
        {
            if (rulesByTypeMap == null)
            {
                return;
            }

            var details = new List<ConstraintSetDetailsItem>();
            foreach (var item in rulesByTypeMap)
            {
                CreateDetails(item.Value, details);
            }

            // Items that share a name are joined into one string in the order they were added:
            // values 5 and 6 under one name become "5, 6".
            detailsByName = details.GroupBy(item => item.Name)
                .ToDictionary(group => group.Key, group => string.Join(", ", group.Select(item => item.Value)));
        }

        protected ConstraintSetDetailsItem CreateItem(string key, string fallback = "")
        {
            return new ConstraintSetDetailsItem(key, detailsByName.GetValueOrDefault(key, fallback));
        }

        protected void AddRow(params ConstraintSetDetailsItem[] items)
        {
            rows.Add(new RowInfo() { Items = items });
        }

        public class RowInfo
        {
            public IReadOnlyList<ConstraintSetDetailsItem> Items { get; init; }
        }
    }

    public readonly struct ConstraintSetDetailsItem
    {
        public string Name { get; init; }
        public string Value { get; init; }

        public ConstraintSetDetailsItem(string name, string value)
        {
            Name = name;
            Value = value;
        }
    }
}
