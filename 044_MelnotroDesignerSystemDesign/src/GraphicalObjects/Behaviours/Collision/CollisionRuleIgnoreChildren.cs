using System;
using System.Linq;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;

namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Behaviours.Collision
{
    /// <summary>
    /// Represents a collision rule that ignores collisions between an <see cref="ItemsHostDrawingDocumentItem"/>
    /// and its child items.
    /// </summary>
    public class CollisionRuleIgnoreChildren : CollisionRule
    {
        /// <inheritdoc />
        public override bool CanExcludeAnyCollision => true;

        /// <inheritdoc />
        public override CollisionRuleResult Check(ColliderBehaviour collider1, ColliderBehaviour collider2)
        {
            // Only a host can exclude a pair. When the host is the second collider, this rule on
            // its own includes the pair; the reverse check happens only if the caller also tests
            // the swapped order.
            if (collider1.Container is not ItemsHostDrawingDocumentItem host)
            {
                return CollisionRuleResult.Include;
            }

            // Only direct children are checked, so grandchildren still collide with the host.
            if (host.Children.Contains(collider2.Container))
            {
                return CollisionRuleResult.Exclude;
            }
            
            return CollisionRuleResult.Include;
        }
    }
}
