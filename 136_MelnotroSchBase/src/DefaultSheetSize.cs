/*
 * Default sheet size constants: X is 1150 and Y is 760.
 */
namespace Melnotro.Sch.Base;

public static class DefaultSheetSize
{
    public const int X = 1150;
    public const int Y = 760;
}
