/*
 * Schematic line styles; Dash is the zero value, so the default is Dash, not Solid.
 */
namespace KiCadLib.SCH;

public enum LineType
{
    Dash,
    Dot,
    DashDot,
    Solid,
}
