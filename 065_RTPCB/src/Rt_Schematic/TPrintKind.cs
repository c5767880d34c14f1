namespace Rt_Schematic;
/// <summary>
/// Describes the values for the TPrintKind type.
/// </summary>
public enum TPrintKind
{
	/// <summary>
	/// The print kinds run from full color through grayscale to monochrome.
	/// </summary>
	ePrintKind_FullColor = 0,
	ePrintKind_GrayScale = 1,
	ePrintKind_Monochrome = 2
}
/// <summary>
/// Defines the first and last values of a enum.
/// </summary>
public static class TPrintKindConsts {
	public const TPrintKind First = TPrintKind.ePrintKind_FullColor;
	public const TPrintKind Last = TPrintKind.ePrintKind_Monochrome;
}
