/*
 * Net display modes: plane, tree, loading state, report and full report.
 */
namespace PDNAnalyzer.UI.Enums;

public enum NetViewType
{
    PlaneView = 0,
    TreeView = 1,
    Loading = 2,
    Report = 3,
    FullReport = 4,
}
