namespace Melnotro.Designer.SystemDesign.Interfaces.Editing
{
    /// <summary>
    /// Describes snap alignment behavior for text float alignment
    /// </summary>
    public enum AlignmentType
    {
        /// <summary>
        /// Float alignment is relative to edge of the text
        /// </summary>
        Edge,

        /// <summary>
        /// Float alignment is relative to text alignment center
        /// </summary>
        Center,

        // The kinds of alignment lines the snapping controls draw in their own colour, after the last.
        Horizontal,
        ObjectAlignment,
    }
}
