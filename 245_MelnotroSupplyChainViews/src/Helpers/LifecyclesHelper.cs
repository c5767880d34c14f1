using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Edp.SupplyChain.Contracts.Dto;
using Melnotro.Edp.SupplyChain.Contracts.Dto.ExtraData;

namespace Melnotro.SupplyChain.Views.Helpers
{
    /// <summary>
    /// The lifecycle statuses providers give a part: the highest risk among them, and a tooltip
    /// listing each ("provider - status") in the providers' sort order.
    /// </summary>
    public static class LifecyclesHelper
    {
        public static LifecycleRiskLevel GetLifecyclesRiskLevel(this IEnumerable<ProviderPartLifecycleInfo> lifecycles)
        {
            return lifecycles?.Select(lifecycle => lifecycle.RiskLevel).DefaultIfEmpty(LifecycleRiskLevel.Unknown).Max() ?? LifecycleRiskLevel.Unknown;
        }

        /// <summary>The part's lifecycles as the extra data manager's providers describe them (none without a manager).</summary>
        public static IEnumerable<ProviderPartLifecycleInfo> GetLifecycles(IEnumerable<PartLifecycle> lifecycles)
        {
            var manager = Melnotro.Edp.SupplyChain.Contracts.SupplyChainEntry.Instance.PartExtraDataManager;
            return (lifecycles ?? Enumerable.Empty<PartLifecycle>())
                .Select(lifecycle => manager?.GetLifecycleInfo(lifecycle))
                .Where(info => info != null)
                .ToList();
        }

        public static string GetLifecyclesTooltip(IEnumerable<ProviderPartLifecycleInfo> lifecycles)
        {
            return string.Join(Environment.NewLine, (lifecycles ?? Enumerable.Empty<ProviderPartLifecycleInfo>()).OrderBy(lifecycle => lifecycle.SortOrder).Select(lifecycle => lifecycle.ToString()));
        }
    }
}
