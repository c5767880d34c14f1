namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Behaviours.Collision
{
    /// <summary>
    /// Collision rules names to be used with <see cref="GraphicalObjects.Implementation.DrawingCollisionService"/>.
    /// </summary>
    public static class CollisionRulesNames
    {
        /// <summary>
        /// Ignores intersection between area that currently is being edited and area of connected branch which was opened during the start of the edit.
        /// </summary>
        /// <remarks>
        /// If area that is being edited has correct connections to pins and the user let it slide over the other star-topology branch, the error message would pop.
        /// This collision rule ignores such intersections.
        /// </remarks>
        public const string IgnoreIntersectionBranchEditing = "IgnoreIntersectionBranchEditing";

        /// <summary>
        /// Ignores intersection when visual line intersected with another visual line with zero length.
        /// </summary>
        public const string IgnoreIntersectionVisualLineZeroLength = "IgnoreIntersectionVisualLineZeroLength";

        /// <summary>
        /// Ignores intersection when visual line connected to another visual line with same start and end point. Needed to ignore configuration as a pair of visual lines, which is internal step with entering powerport pin connection and exiting it.
        /// </summary>
        public const string IgnoreIntersectionVisualLineConnectedSamePoint = "IgnoreIntersectionVisualLineConnectedSamePoint";

        /// <summary>
        /// Ignores intersection when visual line with zero length touches anothe visual line with connection point.
        /// </summary>
        public const string IgnoreIntersectionVisualLineZeroLenghtWithConnectionPoint = "IgnoreIntersectionVisualLineZeroLenghtWithConnectionPoint";

        /// <summary>
        /// Ignores intersection between visual line and its starting or ending points
        /// </summary>
        public const string IgnoreIntersectionVisualLineWithOwnPoint = "IgnoreIntersectionVisualLineWithOwnPoint";

        /// <summary>
        /// Ignores intersection when two vsiual lines are perpendicular and it is not the case of editing a visual line between two pins.
        /// </summary>
        public const string IgnoreIntersectionPerpendicularVisualLines = "IgnoreIntersectionPerpendicularVisualLines";
    }
}
