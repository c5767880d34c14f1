namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Connection
{
    /// <summary>
    /// Kinds of connection drawing item.
    /// </summary>
    public enum ConnectionDrawingItemTypes
    {
        /// <summary>
        /// Branch.
        /// </summary>
        Branch,

        /// <summary>
        /// Visual.
        /// </summary>
        Visual
    }
}
