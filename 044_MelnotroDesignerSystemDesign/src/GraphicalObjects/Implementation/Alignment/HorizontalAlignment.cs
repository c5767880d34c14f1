namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Alignment
{
    /// <summary>
    /// Provides possibles horizontal alignments.
    /// </summary>
    public enum HorizontalAlignment
    {
        /// <summary>
        /// Indicates the object is to be aligned to the left side of the page.
        /// </summary>
        Left,
        /// <summary>
        /// Indicates the object is to be aligned in the center of the page.
        /// </summary>
        Center,
        /// <summary>
        /// Indicates the object is to be aligned to the right side of the page.
        /// </summary>
        Right,
    }
}
