namespace RT_MouseConfigurationOptions;

/// <summary>
/// The mouse actions each editor offers for configuration.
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
}
