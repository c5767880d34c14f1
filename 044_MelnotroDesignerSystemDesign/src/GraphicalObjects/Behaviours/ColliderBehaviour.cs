/*
 * Runs a fixed list of collision rules against another collider to find collision points, decide
 * exclusion or gather bounds. GetCollisions and IsCollisionExcluded walk the full list in the
 * order given. GetBounds asks only the bounds-producing subset that the constructor picks out, and
 * the collider's own Bounds come from the container's maximum bounds.
 */
using System;
using System.Linq;
using System.Windows;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Behaviours.Collision;
using Melnotro.Designer.SystemDesign.Implementation.Math.QuadTree;


namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Behaviours
{
    public class ColliderBehaviour : BehaviourBase, IHasBounds
    {
        /// <summary>
        /// Shared zero-length result returned whenever a rule excludes the pair, so an exclusion
        /// allocates nothing.
        /// </summary>
        private static readonly CollisionPoint[] EmptyPoints = Array.Empty<CollisionPoint>();

        private readonly CollisionRule[] collisionsRules;
        private readonly BaseCollisionRuleBounds[] boundRules;

        public ColliderBehaviour(params CollisionRule[] rules)
        {
            // Only rules deriving from BaseCollisionRuleBounds contribute to GetBounds; the same
            // rule objects also stay in the full list below.
            this.boundRules = rules.OfType<BaseCollisionRuleBounds>().ToArray();
            this.collisionsRules = rules;
        }

        public Rect Bounds => this.Container.GetMaximumBounds();

        public Bounds[] GetBounds(ColliderBehaviour other)
        {
            return this.boundRules.SelectMany(rule => rule.GetBounds(this, other)).ToArray();
        }

        public CollisionPoint[] GetCollisions(ColliderBehaviour other)
        {
            CollisionRuleResult result;
            System.Collections.Generic.List<CollisionPoint> collisions = new();
            foreach (CollisionRule rule in this.collisionsRules)
            {
                result = rule.Check(this, other);
                // An Exclude from any rule overrides everything: collisions found by earlier rules
                // are dropped and the empty array is returned.
                if ( result.Type == CollisionRuleResultType.Exclude)
                    return EmptyPoints;
                
                if (result.Type == CollisionRuleResultType.CollisionDetected)
                {
                    CollisionPoint point = new CollisionPoint(this.Container, other.Container, result.Intersections,
                        rule, result.OriginalBounds1, result.OriginalBounds2);
                    collisions.Add(point);
                }
            }
            return collisions.ToArray();
        }

       
        public bool IsCollisionExcluded(ColliderBehaviour other, string[] excludes)
        {
            foreach (CollisionRule rule in this.collisionsRules)
            {
                // An empty exclude list means every rule is considered; otherwise a rule whose
                // name appears in the list is skipped.
                if (excludes.Length == 0 || Array.IndexOf(excludes, rule.Name) < 0)
                {
                    // Check runs only for rules that declare they can exclude, and the first
                    // Exclude result ends the search with true.
                    if (rule.CanExcludeAnyCollision && rule.Check(this, other).Type == CollisionRuleResultType.Exclude)
                        return true;
                }
            }
            return false;
        }
    }
}
