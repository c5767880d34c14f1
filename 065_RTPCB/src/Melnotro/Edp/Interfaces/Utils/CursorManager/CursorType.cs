namespace Melnotro.Edp.Interfaces.Utils.CursorManager
{
    /// <summary>
    /// Types of mouse cursors available in Melnotro.
    /// </summary>
    public enum CursorType
    {
        /// <summary>
        /// Default restores the cursor of the context instead of forcing a specific shape.
        /// </summary>
        Default,
        Wait,
        Help,
        Hand,
        UpArrow,
        Arrow,
        Cross,
        No
    }
}
