/*
 * Keeps the option chosen for each pair of group and variant and returns it on request.
 */
using System.Collections.Generic;
using Melnotro.VariantManager.Contracts.DataModel.Objects;
using Melnotro.VariantManager.Contracts.DataModel.Primitives.Loading;

namespace Melnotro.VariantManager.DataModel.Primitives
{
    internal class GroupSelectedOptionMap : IGroupSelectedOptionMap
    {
        private readonly Dictionary<(IGroup Group, IVariant Variant), IOption> selectedOptionMap = new();

        internal void AddRecord(IGroup group, IVariant variant, IOption option)
        {
            var key = (group, variant);
            // Indexer assignment, not Add, so recording the same pair again overwrites the earlier
            // option instead of throwing.
            selectedOptionMap[key] = option;
        }

        public IOption GetOptionForGroupAndVariant(IGroup group, IVariant variant)
        {
            var key = (group, variant);
            // A missing pair leaves retval at its default, so the caller gets null.
            selectedOptionMap.TryGetValue(key, out var retval);
            return retval;
        }

        public bool Contains((IGroup, IVariant) key)
        {
            return selectedOptionMap.ContainsKey(key);
        }

    }
}
