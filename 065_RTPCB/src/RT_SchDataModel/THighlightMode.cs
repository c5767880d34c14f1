namespace RT_SchDataModel
{
    /// <summary>
    /// How the connectivity highlighter treats what it finds: it replaces the whole selection, or
    /// highlights the net.
    /// </summary>
    public enum THighlightMode
    {
        eHigh_ReplaceEntireSelection = 0,
        ehlmNetHighlight = 1
    }
}
