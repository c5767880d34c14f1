/*
 * Schematic fill choices: none, pen colour or background colour; None is default.
 */
namespace KiCadLib.SCH;

public enum FillType
{
    None,
    PenColor,
    BackgroundColor,
};
