using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Page.Items;
using Rect = System.Windows.Rect;

namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Behaviours.Collision
{
    /// <summary>
    /// Represents a collision rule that checks for collisions between two objects based on their custom types.
    /// </summary>
    /// <typeparam name="T">The type of the container. Must be derived from <see cref="DrawingDocumentItem"/>.</typeparam>
    public class CollisionRuleCustomTypeBounds<T> : BaseCollisionRuleBounds where T : DrawingDocumentItem
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CollisionRuleCustomTypeBounds{T}"/> class with a custom bounds function and a collection of item types.
        /// </summary>
        /// <param name="bounds">A function that calculates the bounds based on a <see cref="DrawingDocumentItem"/> container.</param>
        /// <param name="itemTypes">An array of item types to filter the containers.</param>
        public CollisionRuleCustomTypeBounds(Func<T, Rect> bounds, params DrawingDocumentItemType[] itemTypes) :
            base((c, o) => GetContainerBoundsByType(o, () => [new Bounds(bounds((T)c.Container))], itemTypes))
        {
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="CollisionRuleCustomTypeBounds{T}"/> class with a custom bounds function and a collection of item types.
        /// </summary>
        /// <param name="bounds">A function that calculates the bounds based on a <see cref="DrawingDocumentItem"/> container.</param>
        /// <param name="itemTypes">An array of item types to filter the containers.</param>
        public CollisionRuleCustomTypeBounds(Func<T, IEnumerable<Rect>> bounds, params DrawingDocumentItemType[] itemTypes) :
            base((c, o) => GetContainerBoundsByType(o, () => bounds((T)c.Container).Select(bound => new Bounds(bound)).ToArray(), itemTypes))
        {
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="CollisionRuleCustomTypeBounds{T}"/> class with a custom bounds function and a collection of item types.
        /// </summary>
        /// <param name="bounds">A function that calculates the bounds based on a <see cref="DrawingDocumentItem"/> container.</param>
        /// <param name="itemTypes">An array of item types to filter the containers.</param>
        public CollisionRuleCustomTypeBounds(Func<T, Bounds[]> bounds, params DrawingDocumentItemType[] itemTypes) : base((c, o) => 
            GetContainerBoundsByType(o, () => bounds((T)c.Container), itemTypes))
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CollisionRuleCustomTypeBounds{T}"/> class with a custom bounds function and a specific item type.
        /// </summary>
        /// <param name="bounds">A function that calculates the bounds based on a <see cref="DrawingDocumentItem"/> container.</param>
        /// <param name="itemType">The item type to filter the containers.</param>
        public CollisionRuleCustomTypeBounds(Func<T, Bounds[]> bounds, DrawingDocumentItemType itemType) : this(bounds, [itemType])
        {
        }

        /// <summary>
        /// Checks for collision between two collider behaviors using the defined bounds and filtering based on item types.
        /// </summary>
        /// <param name="collider1">The first collider behavior involved in the potential collision.</param>
        /// <param name="collider2">The second collider behavior involved in the potential collision.</param>
        /// <returns>
        /// A <see cref="CollisionRuleResult"/> object indicating whether the collision is valid and provides additional information about the rule application.
        /// </returns>
        public override CollisionRuleResult Check(ColliderBehaviour collider1, ColliderBehaviour collider2)
        {
            // The type filter applies only to the first collider's bounds. The other side always
            // supplies its own bounds.
            var bounds = GetBounds(collider1, collider2);
            var boundsOther = collider2.GetBounds(collider1);
            return Check(bounds, boundsOther);
        }

        public override string ToString()
        {
            // The item types the rule filters on are not shown in the text, only the container
            // type.
            return $"{GetType().Name}<{typeof(T).Name}>";
        }

        #region Helper Methods

        /// <summary>
        /// The filter looks at the other collider's item type, not at the owner's. The owner's
        /// container is cast to the type argument without a check, so a container of another type
        /// throws an invalid cast exception when the bounds are built.
        /// </summary>
        private static Bounds[] GetContainerBoundsByType(ColliderBehaviour colliderBehaviour, Func<Bounds[]> bounds, DrawingDocumentItemType[] itemTypes)
        {
            // If the list of item types is empty, nothing matches and no bounds are ever produced.
            if (itemTypes.Contains(colliderBehaviour.Container.ItemType))
            {
                // The bounds are built lazily, only after the type filter passes, so the cast and
                // any costly bounds function are skipped for pairs that do not match.
                return bounds();
            }
            return EmptyBounds;
        }

        #endregion
    }
}
