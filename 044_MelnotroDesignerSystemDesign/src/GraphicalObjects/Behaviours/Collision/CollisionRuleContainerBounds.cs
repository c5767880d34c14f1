namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Behaviours.Collision
{
    /// <summary>
    /// Represents a collision rule that checks for collisions based on the bounds of container objects.
    /// </summary>
    public class CollisionRuleContainerBounds : BaseCollisionRuleBounds
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CollisionRuleContainerBounds"/> class.
        /// </summary>
        public CollisionRuleContainerBounds() : base(GetContainerBounds)
        {
        }
        
        /// <summary>
        /// Checks for a collision between two collider behaviors based on their container bounds.
        /// </summary>
        /// <param name="collider1">The first collider behavior involved in the potential collision.</param>
        /// <param name="collider2">The second collider behaviour involved in the potential collision.</param>
        /// <returns>
        /// A <see cref="CollisionRuleResult"/> object indicating whether the collision is valid and provides additional information about the rule application.
        /// </returns>
        public override CollisionRuleResult Check(ColliderBehaviour collider1, ColliderBehaviour collider2)
        {
            // Only this collider's bounds come from the rule. The other side's bounds come from
            // its own collider, so the two may use different shapes.
            var bounds = GetBounds(collider1, collider2);
            var boundsOther = collider2.GetBounds(collider1);
            return Check(bounds, boundsOther);
        }

        /// <summary>
        /// Builds one bounds entry from the whole container rectangle. The other collider is
        /// ignored, so the result is the same whatever it is paired with.
        /// </summary>
        private static Bounds[] GetContainerBounds(ColliderBehaviour current, ColliderBehaviour other)
        {
            return [new Bounds(current.Container.GetBounds())];
        }
    }
}
