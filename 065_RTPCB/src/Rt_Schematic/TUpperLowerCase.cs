namespace Rt_Schematic;
/// <summary>
/// Host enumeration; no caller names a value of it.
/// </summary>
public enum TUpperLowerCase
{
	// Part 089's case of a short text: kept as typed.
	upperLowerCase
}
