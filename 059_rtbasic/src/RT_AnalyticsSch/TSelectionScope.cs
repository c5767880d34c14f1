namespace RT_AnalyticsSch
{
    /// <summary>
    /// How a selection the selection tracker counts was made: all objects, a document element, a
    /// rectangle (objects within or touching it), a line, a lasso, a union, a reverse drag, or the
    /// deselection of all.
    /// </summary>
    public enum TSelectionScope
    {
        eSelection_All,
        eSelection_DocumentElement,
        eSelection_RectangleWithin,
        eSelection_RectangleIntersect,
        eSelection_LineIntersect,
        eSelection_Lasso,
        eSelection_Union,
        eSelection_ReverseDragSelection,
        kDeselectAll
    }
}
