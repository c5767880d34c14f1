namespace Rt_Schematic;
/// <summary>
/// Describes the values for the TSchematicPrinterBatch type.
/// </summary>
/// <remarks>
/// The preferences are defined per document or for all the documents of a project.
/// ePlotPerSheet  For single document
/// eWholeProjectSheetPerPage  For all the project documents
/// eWholeProjectPanelize  For panelize
/// </remarks>
public enum TSchematicPrinterBatch
{
	/// <summary>
	/// The batch preference applies either per document or to all documents of a project. Panelize
	/// is a whole-project mode.
	/// </summary>
	ePlotPerSheet = 0,
	eWholeProjectSheetPerPage = 1,
	eWholeProjectPanelize = 2
}
/// <summary>
/// Defines the first and last values of a enum.
/// </summary>
public static class TSchematicPrinterBatchConsts {
	public const TSchematicPrinterBatch First = TSchematicPrinterBatch.ePlotPerSheet;
	public const TSchematicPrinterBatch Last = TSchematicPrinterBatch.eWholeProjectPanelize;
}
