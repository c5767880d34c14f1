namespace Rt_Schematic;
/// <summary>
/// Describes the values for the TRefactorNormalSymbolTarget type.
/// </summary>
/// <remarks>
/// eRefactorNormalSymbol_Single  refactoring will be applied to the current symbol
/// eRefactorNormalSymbol_Project  the refactoring will be applied to the whole project
/// eRefactorNormalSymbol_Workspace  the refactoring will be applied to the whole workspace
/// </remarks>
public enum TRefactorNormalSymbolTarget
{
	/// <summary>
	/// The scope widens with the value: a single symbol, then the project, then the workspace.
	/// </summary>
	eRefactorNormalSymbol_Single = 0,
	eRefactorNormalSymbol_Project = 1,
	eRefactorNormalSymbol_Workspace = 2
}
/// <summary>
/// Defines the first and last values of a enum.
/// </summary>
public static class TRefactorNormalSymbolTargetConsts {
	public const TRefactorNormalSymbolTarget First = TRefactorNormalSymbolTarget.eRefactorNormalSymbol_Single;
	public const TRefactorNormalSymbolTarget Last = TRefactorNormalSymbolTarget.eRefactorNormalSymbol_Workspace;
}
