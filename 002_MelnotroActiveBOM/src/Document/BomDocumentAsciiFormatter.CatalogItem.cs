using Melnotro.ActiveBOM.Catalog;
using Melnotro.BOM;
using Melnotro.BOM.Catalog;

namespace Melnotro.ActiveBOM.Document
{
	internal sealed partial class BomDocumentAsciiFormatter
	{
		/// <summary>
		/// Writes a catalog item as ReadRecords reads it back: the item's record, then its part
		/// choices, solutions and manufacturer links (which the reader gives to the item read last),
		/// then each of its alternate items the same way.
		/// </summary>
		private void WriteCatalogItem(ParametricDocumentWriter writer, BomRecordKind recordKind, IActiveBomCatalogItem item)
		{
			WriteRecord(writer, recordKind, item);
			foreach (var partChoice in item.PartChoices)
				WriteRecord(writer, BomRecordKind.PartChoice, partChoice);
			foreach (var solution in item.Solutions)
				WriteRecord(writer, BomRecordKind.Solution, solution);
			foreach (var link in ((IBomCatalogItem)item).ManufacturerLinks)
				WriteRecord(writer, BomRecordKind.ManufacturerLink, link);
			foreach (var alternate in ((IBomCatalogItem)item).AlternateItems.OfType<IActiveBomCatalogItem>())
				WriteCatalogItem(writer, BomRecordKind.AlternateItem, alternate);
		}
	}
}
