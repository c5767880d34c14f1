namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Behaviours.Collision
{
    /// <summary>
    /// Represents a rule that determines whether a collision between two collider behaviors is valid.
    /// </summary>
    public abstract class CollisionRule
    {
        /// <summary>
        /// A predefined empty collection of bounds, used to indicate that no bounds are applicable.
        /// </summary>
        protected static readonly Bounds[] EmptyBounds = [];

        /// <summary>
        /// Gets a value indicating whether this rule can exclude any collision
        /// </summary>
        public abstract bool CanExcludeAnyCollision { get; }
        
        /// <summary>
        /// Determines whether a collision between two collider behaviours is valid according to this rule.
        /// </summary>
        /// <param name="collider1">The first collider behaviour involved in the potential collision.</param>
        /// <param name="collider2">The second collider behaviour involved in the potential collision.</param>
        /// <returns>
        /// A <see cref="CollisionRuleResult"/> object indicating whether the collision is valid and provides additional information about the rule application.
        /// </returns>
        public abstract CollisionRuleResult Check(ColliderBehaviour collider1, ColliderBehaviour collider2);

        /// <summary>
        /// Initializes a new instance of the <see cref="CollisionRule"/> class.
        /// </summary>
        protected CollisionRule()
        {
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="CollisionRule"/> class with the specified name.
        /// </summary>
        /// <param name="name">The name of the collision rule.</param>
        protected CollisionRule(string name)
        {
            // Only this constructor sets Name. Rules built with the parameterless one keep a null
            // Name.
            Name = name;
        }

        /// <summary>
        /// Gets the name of the rule.
        /// </summary>
        public string Name { get; }
    }
}
