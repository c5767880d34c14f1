/*
 * Collects the header and row descriptions of a quick report in two lists that are created once
 * and never replaced. The factory fills them through the public List properties.
 */
using System.Collections.Generic;

using Melnotro.VariantManager.Contracts.DataModel.Primitives;
using Melnotro.VariantManager.Contracts.DataModel.Primitives.Reporting;

namespace Melnotro.VariantManager.UI.Infrastructure.Factories.Primitives;

internal class QuickReportSource : IQuickReportSource
{
	private readonly List<IQuickReportHeaderInfo> headerInfos = new List<IQuickReportHeaderInfo>();

	private readonly List<IQuickReportItemInfo> itemInfos = new List<IQuickReportItemInfo>();

	public List<IQuickReportHeaderInfo> HeaderInfos => headerInfos;

	public List<IQuickReportItemInfo> ItemInfos => itemInfos;

	/// <summary>
	/// Callers typed as IQuickReportSource get these same two lists back as IReadOnlyList views, so
	/// they see everything added through the public properties.
	/// </summary>
	IReadOnlyList<IQuickReportHeaderInfo> IQuickReportSource.HeaderInfos => headerInfos;

	IReadOnlyList<IQuickReportItemInfo> IQuickReportSource.ItemInfos => itemInfos;
}
