using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Edp.SupplyChain.Contracts.Dto.ExtraData;

namespace Melnotro.SupplyChain.Views.Helpers
{
    /// <summary>
    /// The lifecycle statuses providers give a part: the highest risk among them, and a tooltip
    /// listing each ("provider - status") in the providers' sort order.
    /// </summary>
    public static class LifecyclesHelper
    {
        public static LifecycleRiskLevel GetLifecyclesRiskLevel(IEnumerable<ProviderPartLifecycleInfo> lifecycles)
        {
            return lifecycles?.Select(lifecycle => lifecycle.RiskLevel).DefaultIfEmpty(LifecycleRiskLevel.Unknown).Max() ?? LifecycleRiskLevel.Unknown;
        }

        public static string GetLifecyclesTooltip(IEnumerable<ProviderPartLifecycleInfo> lifecycles)
        {
            return string.Join(Environment.NewLine, (lifecycles ?? Enumerable.Empty<ProviderPartLifecycleInfo>()).OrderBy(lifecycle => lifecycle.SortOrder).Select(lifecycle => lifecycle.ToString()));
        }
    }
}
