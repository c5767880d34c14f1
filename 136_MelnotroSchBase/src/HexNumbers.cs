/*
 * Prefix character '$' placed before hexadecimal numbers when they are displayed.
 */
namespace Melnotro.Sch.Base;

public static class HexNumbers
{
    public const char DisplayPrefix = '$';
}
