/*
 * Whether a source's efficiency is relative or fixed.
 */
namespace PDNAnalyzer.UI.Enums;

public enum SourceEfficiency
{
    Relative,
    Fixed
}
