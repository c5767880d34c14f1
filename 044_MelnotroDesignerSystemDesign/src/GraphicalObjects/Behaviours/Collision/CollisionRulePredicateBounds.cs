using System;
using System.Linq;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;

namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Behaviours.Collision
{
    /// <summary>
    /// Represents a collision rule that applies a custom bounds function based on a predicate.
    /// </summary>
    /// <typeparam name="T">The type of the first container. Must be derived from <see cref="DrawingDocumentItem"/>.</typeparam>
    /// <typeparam name="T1">The type of the second container. Must be derived from <see cref="DrawingDocumentItem"/>.</typeparam>
    public class CollisionRulePredicateBounds<T, T1> : BaseCollisionRuleBounds where T : DrawingDocumentItem where T1 : DrawingDocumentItem
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CollisionRulePredicateBounds{T,T1}"/> class with a custom bounds function and predicate.
        /// </summary>
        /// <param name="bounds">A function that calculates the bounds based on the two container objects.</param>
        /// <param name="predicate">A function that determines whether the custom bounds function should be applied based on the two container objects.</param>
        /// <param name="elseBounds">An optional function that calculates the bounds based on the two container objects if the predicate returns false. If null, no bounds will be defined.</param>
        public CollisionRulePredicateBounds(Func<T, T1, Bounds[]> bounds, Func<T, T1, bool> predicate, Func<T, T1, Bounds[]> elseBounds = null) : base(
            (c, o) => GetContainerBoundsByPredicate(c, o, bounds, predicate, elseBounds))
        {
        }

        /// <summary>
        /// The predicate always returns true, so the else branch can never run and the bounds
        /// function is used for every matching pair of types.
        /// </summary>
        public CollisionRulePredicateBounds(Func<T, T1, Bounds[]> bounds) : this(bounds, (_, _) => true)
        {
        }

        /// <summary>
        /// Checks for collision between two collider behaviors using the defined bounds and predicate.
        /// </summary>
        /// <param name="collider1">The first collider behavior involved in the potential collision.</param>
        /// <param name="collider2">The second collider behavior involved in the potential collision.</param>
        /// <returns>
        /// A <see cref="CollisionRuleResult"/> object indicating whether the collision is valid and provides additional information about the rule application.
        /// </returns>
        public override CollisionRuleResult Check(ColliderBehaviour collider1, ColliderBehaviour collider2)
        {
            // The first collider's bounds come through the predicate. The second collider supplies
            // its own bounds toward the first.
            var bounds = GetBounds(collider1, collider2);
            var boundsOther = collider2.GetBounds(collider1);
            return Check(bounds, boundsOther);
        }

        public override string ToString()
        {
            // Only the first type argument appears in the text, so two rules that differ only in
            // the second type print the same.
            return $"{GetType().Name}<{typeof(T).Name}>";
        }

        #region Helper Methods

        /// <summary>
        /// Returns no bounds when either container is not of the expected type, or when the
        /// predicate fails and no else function was given. In those cases the rule defines no area
        /// for the pair.
        /// </summary>
        private static Bounds[] GetContainerBoundsByPredicate(ColliderBehaviour colliderBehaviour1, ColliderBehaviour colliderBehaviour2, 
            Func<T, T1, Bounds[]> bounds, Func<T, T1, bool> predicate, Func<T, T1, Bounds[]> elseBounds)
        {
            // The type test runs before the predicate, so the predicate and bounds functions only
            // ever see containers of the expected types.
            if (colliderBehaviour1.Container is T container1 && colliderBehaviour2.Container is T1 container2)
            {
                if (predicate(container1, container2))
                {
                    return bounds(container1, container2);
                }
                if (elseBounds != null)
                {
                    return elseBounds(container1, container2);
                }
            }
            return EmptyBounds;
        }

        #endregion
    }
}
