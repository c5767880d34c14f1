/*
 * Header entries and item rows that the repository's ShowQuickReport takes as its source.
 */
using System.Collections.Generic;

namespace Melnotro.VariantManager.Contracts.DataModel.Primitives.Reporting
{
    public interface IQuickReportSource
    {
        IReadOnlyList<IQuickReportHeaderInfo> HeaderInfos { get; }

        IReadOnlyList<IQuickReportItemInfo> ItemInfos { get; }
    }
}
