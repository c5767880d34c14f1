namespace Rt_Schematic;
/// <summary>
/// Describes the values for the TRefactorDeviceSymbolTarget type.
/// </summary>
/// <remarks>
/// eRefactorDeviceSymbol_Single  refactoring will be applied to the current symbol
/// eRefactorDeviceSymbol_Project  the refactoring will be applied to the whole project
/// </remarks>
public enum TRefactorDeviceSymbolTarget
{
	/// <summary>
	/// Device symbol refactoring stops at project scope and has no workspace target.
	/// </summary>
	eRefactorDeviceSymbol_Single = 0,
	eRefactorDeviceSymbol_Project = 1
}
/// <summary>
/// Defines the first and last values of a enum.
/// </summary>
public static class TRefactorDeviceSymbolTargetConsts {
	public const TRefactorDeviceSymbolTarget First = TRefactorDeviceSymbolTarget.eRefactorDeviceSymbol_Single;
	public const TRefactorDeviceSymbolTarget Last = TRefactorDeviceSymbolTarget.eRefactorDeviceSymbol_Project;
}
