/*
 * Scale range choice with explicit values; Auto, 0, is the default.
 */
namespace PDNAnalyzer.Contracts.DataModel.Enums;

public enum VisualScaleType
{
    Auto = 0,
    Manual = 1,
}
