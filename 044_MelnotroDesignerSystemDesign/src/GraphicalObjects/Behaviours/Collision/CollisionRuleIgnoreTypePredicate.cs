/*
 * Excludes a collision only when the first container is a T, the second is a T1, and at least one
 * supplied predicate returns true. Every other pair is included. The check is directional, so a
 * rule for (A, B) does not cover the same pair passed as (B, A).
 */
using System;
using System.Linq;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Behaviours;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
using Rect = System.Windows.Rect;
namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Behaviours.Collision
{
    public class CollisionRuleIgnoreTypePredicate<T, T1> : CollisionRule where T : DrawingDocumentItem where T1: DrawingDocumentItem
    {
        private readonly Func<T, T1, bool>[] ignorePredicates;

        public CollisionRuleIgnoreTypePredicate(string name, params Func<T, T1, bool>[] ignorePredicates) : base(name)
        {
            this.ignorePredicates = ignorePredicates;
        }

        public CollisionRuleIgnoreTypePredicate(params Func<T, T1, bool>[] ignorePredicates)
        {
            this.ignorePredicates = ignorePredicates;
        }

        public override bool CanExcludeAnyCollision => true;

        public override CollisionRuleResult Check(ColliderBehaviour collider1, ColliderBehaviour collider2)
        {
            if (collider1.Container is T container1 && collider2.Container is T1 container2)
            {
                // With no predicates, Any returns false, so the rule includes every pair.
                if (ignorePredicates.Any(predicate => predicate(container1, container2)))
                {
                    return CollisionRuleResult.Exclude;
                }
            }
            return CollisionRuleResult.Include;
        }
        
        public override string ToString()
        {
            // The base text is followed by the full names of both type arguments.
            return $"{base.ToString()}<{typeof(T)},{typeof(T1)}>";
        }
    }
}
