/*
 * Common base for schematic object comparers: it keeps the schematic comparer and gives subclasses
 * its font manager and font comparer.
 */
namespace TeldeZa.Sch.Comparer
{
	internal abstract class SchObjectComparer<TObj>(SchComparer schComparer, Contracts.IComparisonContext context) : Contracts.Implementation.ObjectComparer<TObj>(schComparer, context, true)
	{
		protected SchComparer SchComparer { get; } = schComparer;
		protected Sch.FontManagement.FontManager FontManager => SchComparer.FontManager;
		protected FontComparer FontComparer => SchComparer.FontComparer;
	}
}
