namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Behaviours.Collision
{
    /// <summary>
    /// How one collision rule judged a pair of items.
    /// </summary>
    public enum CollisionRuleResultType
    {
        /// <summary>
        /// Include rule for specified drawing item and intersection of this rule.
        /// </summary>
        Include,

        /// <summary>
        /// Exclude rule for specified drawing item and its intersection.
        /// </summary>
        Exclude,

        /// <summary>
        /// Collision found by this rule.
        /// </summary>
        CollisionDetected
    }
}
