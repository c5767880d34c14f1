namespace SIAnalyzer.UI.Enums;

/// <summary>
/// The view the analyzer's document shows; the nets' view is the first (the default), Loading stands
/// in while the document's data loads.
/// </summary>
public enum NetViewType
{
    PlaneView,
    Report,
    FullReport,
    Loading
}
