/*
 * Body sides for pins; the declaration order sets the order in which pins are sorted.
 */
namespace SchLibGenerationTool.Model;

public enum Sides
{
    Left,
    Bottom,
    Right,
    Top,
}
