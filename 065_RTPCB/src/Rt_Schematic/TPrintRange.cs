namespace Rt_Schematic;
/// <summary>
/// Describes the values for the TPrintRange type.
/// </summary>
/// <remarks>
/// ePrintRangeAll means the everything will be printed.
/// ePrintRangeSelected means only the selected objects will be printed.
/// ePrintRangePages means the defined page range will be printed.
/// </remarks>
public enum TPrintRange
{
	/// <summary>
	/// Pages prints only the defined page range, and Selected prints only the selected objects.
	/// </summary>
	ePrintRangeAll = 0,
	ePrintRangeSelected = 1,
	ePrintRangePages = 2
}
/// <summary>
/// Defines the first and last values of a enum.
/// </summary>
public static class TPrintRangeConsts {
	public const TPrintRange First = TPrintRange.ePrintRangeAll;
	public const TPrintRange Last = TPrintRange.ePrintRangePages;
}
