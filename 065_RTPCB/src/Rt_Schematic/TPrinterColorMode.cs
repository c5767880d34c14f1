namespace Rt_Schematic;
/// <summary>
/// Describes the values for the TPrinterColorMode type.
/// </summary>
/// <remarks>
/// ePrinterColorModeColor color printing mode
/// ePrinterColorModeMonochrome monochrome printing mode
/// </remarks>
public enum TPrinterColorMode
{
	/// <summary>
	/// There are only two color modes, unlike TPrintKind, which also has grayscale.
	/// </summary>
	ePrinterColorModeColor = 0,
	ePrinterColorModeMonochrome = 1
}
/// <summary>
/// Defines the first and last values of a enum.
/// </summary>
public static class TPrinterColorModeConsts {
	public const TPrinterColorMode First = TPrinterColorMode.ePrinterColorModeColor;
	public const TPrinterColorMode Last = TPrinterColorMode.ePrinterColorModeMonochrome;
}
