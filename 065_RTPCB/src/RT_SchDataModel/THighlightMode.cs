namespace RT_SchDataModel
{
    /// <summary>
    /// How the connectivity highlighter treats what it finds: it replaces the whole selection, or
    /// highlights the net.
    /// </summary>
    public enum THighlightMode
    {
        eHigh_ReplaceEntireSelection = 0,
        ehlmNetHighlight = 1,
        hmInteractiveEditing = 2,
        hmSpatialAnalysis = 3,
        hmObjectLocation = 4
    }
}
