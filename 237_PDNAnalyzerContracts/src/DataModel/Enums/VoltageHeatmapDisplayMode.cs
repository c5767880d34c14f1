/*
 * Voltage shown as absolute values or as percent; Absolute is the default.
 */
namespace PDNAnalyzer.Contracts.DataModel.Enums;

public enum VoltageHeatmapDisplayMode
{
    Absolute,
    Percent,
}
