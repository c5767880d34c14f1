namespace Melnotro.Designer.SystemDesign.Interfaces.Rendering.Snaps
{
    /// <summary>
    /// Describes snap meaning. Snaps with non-none can be used as snap targets when dragging item containing some snaps platforms.
    /// Snaps with none meaning are supposed to be edited manually when needed.
    /// </summary>
    public enum DrawingSnapDesignation
    {
        /// <summary>
        /// Only snaps with a designation other than None act as targets while items are being
        /// dragged.
        /// </summary>
        None,
        ComponentBounds,
        LineCenter,
        CircleCenter,
    }
}
