/*
 * Immutable column description for a quick report: display name, type label, field key and pixel
 * width, all set once at construction.
 */
using Melnotro.VariantManager.Contracts.DataModel.Primitives;

namespace Melnotro.VariantManager.UI.Infrastructure.Factories.Primitives;

internal class QuickReportHeaderInfo(string name, string type, string field, int size) : IQuickReportHeaderInfo
{
	public string Name { get; } = name;

	public string Type { get; } = type;

	public string Field { get; } = field;

	public int Size { get; } = size;
}
