namespace Rt_Schematic;
/// <summary>
/// Describes the values for the TDratatiaFootPrint type.
/// </summary>
public enum TDratatiaFootPrint
{
	/// <summary>
	/// Part fields 1 to 8 map to values 0 to 7, so the value is the field number minus one. For
	/// example, ePartfield3 is 2.
	/// </summary>
	ePartfield1 = 0,
	ePartfield2 = 1,
	ePartfield3 = 2,
	ePartfield4 = 3,
	ePartfield5 = 4,
	ePartfield6 = 5,
	ePartfield7 = 6,
	ePartfield8 = 7,
	/// <summary>
	/// eIgnore follows the part fields and marks that no part field is used.
	/// </summary>
	eIgnore = 8,
	cDratatiaFootPrint_Optimum = 9
}
/// <summary>
/// Defines the first and last values of a enum.
/// </summary>
public static class TDratatiaFootPrintConsts {
	public const TDratatiaFootPrint First = TDratatiaFootPrint.ePartfield1;
	public const TDratatiaFootPrint Last = TDratatiaFootPrint.cDratatiaFootPrint_Optimum;
}
