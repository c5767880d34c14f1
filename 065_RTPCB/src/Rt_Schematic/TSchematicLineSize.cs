namespace Rt_Schematic;

/// <summary>
/// Width class of a schematic line, numbered as the matching TSize values.
/// </summary>
public enum TSchematicLineSize
{
	eSchLineSize_Small = 1,
	eSchLineSize_Medium = 2,
	eSchLineSize_Large = 3
}
