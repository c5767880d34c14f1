/*
 * Display mode, 2D or 3D; PDN2D is 0 and so the default.
 */
namespace PDNAnalyzer.Contracts.DataModel.Enums;

public enum VisualDisplayMode
{
    PDN2D,
    PDN3D,
}
