using System.Collections.Generic;

namespace RT_MouseConfigurationOptions;

/// <summary>
/// The mouse actions each editor offers for configuration, their descriptions (also the names under
/// which their settings are stored) and their default buttons.
/// </summary>
public static class Consts
{
    /// <summary>
    /// The schematic editor zooms and scrolls; it has no board insight, layers or channels.
    /// </summary>
    public static readonly TMouseActionKind[] cSCHMouseActionKindSet =
    {
        TMouseActionKind.eZoom,
        TMouseActionKind.eScrollVertical,
        TMouseActionKind.eScrollHorizontal,
    };

    public static readonly IReadOnlyDictionary<TMouseActionKind, string> cMouseActionDescriptions = new Dictionary<TMouseActionKind, string>
    {
        [TMouseActionKind.eZoom] = "Zoom",
        [TMouseActionKind.eScrollVertical] = "ScrollVertical",
        [TMouseActionKind.eScrollHorizontal] = "ScrollHorizontal",
        [TMouseActionKind.eRunBoardInsight] = "RunBoardInsight",
        [TMouseActionKind.eChangeLayer] = "ChangeLayer",
        [TMouseActionKind.eChangeChannel] = "ChangeChannel",
    };

    /// <summary>
    /// The wheel, except where the default keys of an action (Ctrl for board insight, Ctrl+Shift for
    /// the channel) already go with the wheel for another action (zoom, layer): there the middle button.
    /// </summary>
    public static readonly IReadOnlyDictionary<TMouseActionKind, TMouseButtonActionKind> cDefaultMouseActions = new Dictionary<TMouseActionKind, TMouseButtonActionKind>
    {
        [TMouseActionKind.eZoom] = TMouseButtonActionKind.eWheel,
        [TMouseActionKind.eScrollVertical] = TMouseButtonActionKind.eWheel,
        [TMouseActionKind.eScrollHorizontal] = TMouseButtonActionKind.eWheel,
        [TMouseActionKind.eRunBoardInsight] = TMouseButtonActionKind.eMiddleButtonClick,
        [TMouseActionKind.eChangeLayer] = TMouseButtonActionKind.eWheel,
        [TMouseActionKind.eChangeChannel] = TMouseButtonActionKind.eMiddleButtonClick,
    };
}
