namespace Rt_Schematic;
/// <summary>
/// Describes the values for the TPrinterBatch type.
/// </summary>
/// <remarks>
/// ePrintSingleDocument indicates only one document will be printed.
/// ePrintAllDocuments indicates all documents beeing part of a one project will be printed.
/// </remarks>
public enum TPrinterBatch
{
	/// <summary>
	/// All documents means every document in the one project.
	/// </summary>
	ePrintSingleDocument = 0,
	ePrintAllDocuments = 1
}
/// <summary>
/// Defines the first and last values of a enum.
/// </summary>
public static class TPrinterBatchConsts {
	public const TPrinterBatch First = TPrinterBatch.ePrintSingleDocument;
	public const TPrinterBatch Last = TPrinterBatch.ePrintAllDocuments;
}
