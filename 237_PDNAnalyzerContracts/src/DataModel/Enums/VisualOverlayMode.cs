/*
 * Heatmap overlay switch with explicit values; Disabled, 0, is the default.
 */
namespace PDNAnalyzer.Contracts.DataModel.Enums;

public enum VisualOverlayMode
{
    Disabled = 0,
    Enabled = 1,
}
