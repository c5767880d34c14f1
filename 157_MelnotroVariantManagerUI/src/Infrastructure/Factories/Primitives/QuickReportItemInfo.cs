/*
 * Wraps one quick-report row as the string array passed in, stored as given rather than copied.
 */
using Melnotro.VariantManager.Contracts.DataModel.Primitives;

namespace Melnotro.VariantManager.UI.Infrastructure.Factories.Primitives;

internal class QuickReportItemInfo(string[] values) : IQuickReportItemInfo
{
	public string[] Values { get; } = values;
}
