/*
 * Holds a shared constant: a page margin of 0.3 inches.
 */
namespace Melnotro.BOM.Export.Excel;

public static class Constants
{
    public const double PageMarginsInches = 0.3;
}
