namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Editing.DrawingTools
{
    /// <summary>
    /// Action type for drawing tool results.
    /// </summary>
    public enum DrawingToolActionType
    {
        /// <summary>
        /// Distinguishes what the tool did so the result can be applied as an add, an edit or a
        /// removal.
        /// </summary>
        Add,
        Edit,
        Remove,
    }
}
