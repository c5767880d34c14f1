namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Alignment
{
    /// <summary>
    /// Provides possibles vertical alignments.
    /// </summary>
    public enum VerticalAlignment
    {
        /// <summary>
        /// Indicates the object is to be aligned to the top of the page.
        /// </summary>
        Top,
        /// <summary>
        /// Indicates the object is to be aligned in the center of the page.
        /// </summary>
        Center,
        /// <summary>
        /// Indicates the object is to be aligned to the bottom of the page.
        /// </summary>
        Bottom,
    }
}
