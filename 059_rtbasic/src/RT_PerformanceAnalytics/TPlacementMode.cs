namespace RT_PerformanceAnalytics
{
    /// <summary>
    /// How a component was placed, as the placement analytics name it: by an action, or dragged
    /// and dropped ("drag/drop").
    /// </summary>
    public enum TPlacementMode
    {
        action,
        dragdrop,
        // Part 137's names: a component placed by the editor's action, a drop target's placement.
        vmmManual = action,
        PlaceInteractive = dragdrop
    }
}
