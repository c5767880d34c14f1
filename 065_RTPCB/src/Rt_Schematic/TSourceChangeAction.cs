namespace Rt_Schematic;
/// <summary>
/// What to do when the source of placed components or symbols changed.
/// </summary>
public enum TSourceChangeAction
{
	scacNone = 0,
	scacCancel = 1,
	scacUpdateToSource = 2,
	scacSelectNewSymbols = 3,
	scacSelectNewComponents = 4
}
