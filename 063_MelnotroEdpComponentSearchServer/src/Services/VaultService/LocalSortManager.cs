using System.Globalization;
using Melnotro.Edp.ComponentSearch.ServerWrapper.Utils;
using Melnotro.Sdk.DxpAppServer.Contracts.SearchService.DTO.Search.Enums;
using Melnotro.Sdk.DxpAppServer.Contracts.SearchService.DTO.Search.Request;
using Melnotro.Sdk.DxpAppServer.VaultServiceProxy;

namespace Melnotro.Edp.ComponentSearch.ServerWrapper.Services.VaultService
{
    /// <summary>
    /// Sorts a page of the vault's search by the sort fields, the first field first: by the items'
    /// parameter of that name ("Name=Value"), numbers as numbers, other values as text ignoring
    /// case. The relevance ("&lt;score&gt;") keeps the vault's order; items without the parameter
    /// come first in ascending order.
    /// </summary>
    internal class LocalSortManager
    {
        private const string ScoreField = "<score>";

        public IEnumerable<ALU_SearchItemBase> Sort(IEnumerable<ALU_SearchItemBase> items, List<DtoSortSearchField> sortFields)
        {
            IOrderedEnumerable<ALU_SearchItemBase> sorted = null;
            foreach (var field in sortFields.Where(f => f.Name != ScoreField))
            {
                var name = ParameterUtils.DecodeVaultParamName(field.Name);
                Func<ALU_SearchItemBase, string> value = item => Value(item, name);
                var descending = field.Order == DtoSortOrder.Descending;
                sorted = sorted == null
                    ? (descending ? items.OrderByDescending(value, ValueComparer.Instance) : items.OrderBy(value, ValueComparer.Instance))
                    : (descending ? sorted.ThenByDescending(value, ValueComparer.Instance) : sorted.ThenBy(value, ValueComparer.Instance));
            }

            return sorted ?? items;
        }

        private static string Value(ALU_SearchItemBase item, string name)
        {
            var prefix = name + "=";
            return item.Parameters?.FirstOrDefault(p => p != null && p.StartsWith(prefix, StringComparison.OrdinalIgnoreCase))?.Substring(prefix.Length);
        }

        private sealed class ValueComparer : IComparer<string>
        {
            public static readonly ValueComparer Instance = new ValueComparer();

            public int Compare(string x, string y)
            {
                if (x == null || y == null)
                    return x == null ? (y == null ? 0 : -1) : 1;
                if (double.TryParse(x, NumberStyles.Float, CultureInfo.InvariantCulture, out var a)
                    && double.TryParse(y, NumberStyles.Float, CultureInfo.InvariantCulture, out var b))
                    return a.CompareTo(b);
                return StringComparer.OrdinalIgnoreCase.Compare(x, y);
            }
        }
    }
}
