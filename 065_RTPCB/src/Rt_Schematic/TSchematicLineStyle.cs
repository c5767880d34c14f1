namespace Rt_Schematic;

/// <summary>
/// Dash pattern of a schematic line.
/// </summary>
public enum TSchematicLineStyle
{
	eSchLineStyle_Solid = 0,
	eSchLineStyle_Dashed = 1,
	eSchLineStyle_Dotted = 2
}
