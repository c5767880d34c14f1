using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using Melnotro.Designer.SdDrawing.Implementation.Math.QuadTree;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Page;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Shapes;
using Melnotro.Designer.SystemDesign.Helpers;
using Melnotro.Designer.SystemDesign.Interfaces.Graphics;
using Rect = System.Windows.Rect;

namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Behaviours.Collision
{
    /// <summary>
    /// The cache is shared across pages. After an invalidation each page is recalculated on its
    /// first query, and again whenever it is queried with different exclude rules.
    /// </summary>
    [Export(typeof(ICollisionService))]
    public class CollisionService : ICollisionService
    {
        private static readonly CollisionPoint[] EmptyCollisionPoints = [];

        /// <summary>
        /// Stores collisions for drawing document pages.
        /// </summary>
        private readonly Dictionary<DrawingDocumentPage, Dictionary<DrawingDocumentItem, List<CollisionPoint>>> collisionDictionary = new();

        /// <summary>
        /// Starts false, so nothing is calculated until InvalidateCollisions is called at least
        /// once.
        /// </summary>
        private bool isInvalid;

        /// <summary>
        /// Exclude rules used for each page calculated since the last invalidation.
        /// </summary>
        private readonly Dictionary<DrawingDocumentPage, string[]> calculatedPageRules = new();

        private bool NeedsCalculation(DrawingDocumentPage page, string[] excludeRules) =>
            isInvalid && !(calculatedPageRules.TryGetValue(page, out var rules)
                           && (rules == null ? excludeRules == null : excludeRules != null && rules.SequenceEqual(excludeRules)));

        /// <summary>
        /// Determines whether a given drawing document item has any collisions with other items on the page.
        /// </summary>
        /// <param name="item">The <see cref="DrawingDocumentItem"/> to check for collisions.</param>
        /// <returns>
        /// <c>true</c> if the item has one or more collisions; otherwise, <c>false</c>.
        /// </returns>
        public bool HasCollisions(DrawingDocumentItem item, bool ignoreChildren = false) =>
            HasCollisionsInternal(item, ignoreChildren, CollectionHelper.Empty<string>());

        bool ICollisionService.HasCollisions(DrawingDocumentItem item,bool ignoreChildren, string[] excludeRules) =>
            HasCollisionsInternal(item, ignoreChildren, excludeRules); 

        /// <summary>
        /// Retrieves all collision points for a given drawing document item.
        /// </summary>
        /// <param name="item">The <see cref="DrawingDocumentItem"/> to retrieve collisions for.</param>
        /// <returns>
        /// An array of <see cref="CollisionPoint"/> representing the collisions associated with the item;
        /// an empty array if none exist.
        /// </returns>
        public CollisionPoint[] GetCollisions(DrawingDocumentItem item) => GetCollisions(item, CollectionHelper.Empty<string>());

        private bool HasCollisionsInternal(DrawingDocumentItem item, bool ignoreChildren, string[] excludeRules)
        {
            if (item?.Page == null)
            {
                return false;
            }

            if (NeedsCalculation(item.Page, excludeRules))
            {
                // Rules are excluded during recalculation only. A query with different
                // excludeRules recalculates the page with its own rules.
                CalculateCollisions(item.Page, excludeRules);
            }
            // Children are checked first and recursively. A child with a collision makes the host
            // count as colliding, even when the host itself has none.
            if (!ignoreChildren && item is ItemsHostDrawingDocumentItem host)
            {
                // Check sheet children
                foreach (var child in host.Children)
                {
                    // The recursion passes false, so any further nested hosts are also searched
                    // all the way down.
                    if (HasCollisionsInternal(child, false, excludeRules))
                    {
                        return true;
                    }
                }
            }

            if (collisionDictionary.TryGetValue(item.Page, out var pageCollisions) 
                && pageCollisions.TryGetValue(item, out var collisions))
            {
                // Items are added to the page dictionary only when they have points, so a present
                // entry always has at least one point.
                return collisions.Count > 0;
            }
            return false;
        }

        public CollisionPoint[] GetCollisions(DrawingDocumentItem item, string[] excludeRules)
        {
            if (item?.Page == null)
            {
                return EmptyCollisionPoints;
            }

            if (NeedsCalculation(item.Page, excludeRules))
            {
                CalculateCollisions(item.Page, excludeRules);
            }
            
            // Returns a copy, so callers cannot change the cached list.
            return collisionDictionary.TryGetValue(item.Page, out var pageCollisions) 
                   && pageCollisions.TryGetValue(item, out var collisions) 
                ? collisions.ToArray() 
                : EmptyCollisionPoints;
        }

        public IEnumerable<Bounds> GetBounds(DrawingDocumentItem item, DrawingDocumentItem other) =>
            GetBounds(item, other, Array.Empty<string>());

        /// <summary>
        /// Evaluated lazily. The colliders are read when enumeration starts, not when the method is
        /// called. Only collider1's exclusion is checked, unlike the full calculation, which checks
        /// both directions.
        /// </summary>
        public IEnumerable<Bounds> GetBounds(DrawingDocumentItem item, DrawingDocumentItem other, string[] excludeRules)
        {
            var colliderBehaviours = item.GetBehaviours<ColliderBehaviour>().ToArray();
            if (colliderBehaviours.Length == 0)
            {
                yield break;
            }
            
            var colliderBehavioursOther = other.GetBehaviours<ColliderBehaviour>().ToArray();
            foreach (var collider1 in colliderBehaviours)
            {
                foreach (var collider2 in colliderBehavioursOther)
                {
                    if (!collider1.IsCollisionExcluded(collider2, excludeRules))
                    {
                        var bounds = collider1.GetBounds(collider2);
                        foreach (var bound in bounds)
                        {
                            yield return bound;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Marks the current collision data as invalid, triggering a recalculation on the next collision query.
        /// </summary>
        /// <remarks>
        /// Collision calculations are intentionally deferred (lazy-evaluated) until the next collision check is requested.
        /// This approach helps optimize performance, particularly when handling complex drawings with hundreds or thousands of primitives.
        /// Call this method whenever the underlying drawing state changes such that existing collision data may no longer be accurate.
        /// </remarks>
        public void InvalidateCollisions()
        {
            isInvalid = true;
            calculatedPageRules.Clear();
        }

        /// <summary>
        /// Computes all collision points for the items on a specific drawing document page.
        /// </summary>
        /// <param name="page">
        /// The <see cref="DrawingDocumentPage"/> containing the items for which collisions are to be calculated.
        /// </param>
        private void CalculateCollisions(DrawingDocumentPage page, string[] excludeRules)
        {
            // Colliders are read before the page cache is cleared, so a page with no colliders
            // still ends up with an empty cache.
            var behaviours = page.Items.SelectMany(item => item.GetBehaviours<ColliderBehaviour>()).ToArray();  
            ClearCollisions(page);
            if (behaviours.Length == 0)
            {
                // This early return records no rules for the page, so a page without colliders is
                // recalculated on every query.
                return;
            }

            // This quad tree is used to cut out early collision candidates only. Even two adjacent components
            // can intersect, due to their extended collider bounds. The actual collision result is determined 
            // by the collider implementation.
            var quadTree = CreateColliderQuadTree(behaviours);
            
            // Store processed collisions to `skip` duplicated pairs in the inner loop
            var processedPairs = new Dictionary<ColliderBehaviour, HashSet<ColliderBehaviour>>();
            var results = new List<ColliderBehaviour>(behaviours.Length);

            foreach (var collider1 in behaviours)
            {
                results.Clear();
                // Returns every collider whose bounds overlap collider1's, including collider1
                // itself.
                quadTree.Query(collider1.Bounds, results);

                foreach (var collider2 in results)
                {
                    // A pair is visited in both outer iterations. MarkProcessedPair accepts it
                    // only the first time, so each unordered pair is evaluated once.
                    if (ReferenceEquals(collider1, collider2) || !MarkProcessedPair(collider1, collider2, processedPairs))
                    {
                        continue;
                    }
                    
                    // Both directions must allow the pair, so a rule on either collider can
                    // exclude it.
                    if (!collider1.IsCollisionExcluded(collider2, excludeRules) && !collider2.IsCollisionExcluded(collider1, excludeRules))
                    {
                        // Points are computed in both directions, and each set is stored under its
                        // own container.
                        CalculateCollisions(page, collider1, collider2);
                        CalculateCollisions(page, collider2, collider1);
                    }
                }
            }
            calculatedPageRules[page] = excludeRules?.ToArray();
        }

        private static QuadTree<ColliderBehaviour> CreateColliderQuadTree(ColliderBehaviour[] colliderBehaviours)
        {
            var minX = double.MaxValue;
            var maxX = double.MinValue;
            var minY = double.MaxValue;
            var maxY = double.MinValue;
            for (int i = 0; i < colliderBehaviours.Length; i++)
            {
                var collider = colliderBehaviours[i];
                var bounds = collider.Bounds;
                
                // Both Left/Right and Top/Bottom go through Min and Max, so the extent comes out
                // right even if the edges are reversed.
                minX = Math.Min(minX, Math.Min(bounds.Left, bounds.Right));
                minY = Math.Min(minY, Math.Min(bounds.Top, bounds.Bottom));
                maxX = Math.Max(maxX, Math.Max(bounds.Left, bounds.Right));
                maxY = Math.Max(maxY, Math.Max(bounds.Top, bounds.Bottom));
            }
            
            // A margin of 1 unit on every side keeps colliders on the outer edge, and zero-size
            // extents, inside the root. For example, colliders spanning x from 0 to 10 give a root
            // from -1 to 11.
            var rootBounds = new Rect(minX - 1, minY - 1, maxX - minX + 2, maxY - minY + 2);
            var result = new QuadTree<ColliderBehaviour>(rootBounds);
            
            for (int i = 0; i < colliderBehaviours.Length; i++)
            {
                result.Insert(colliderBehaviours[i]);
            }
            return result;
        }

        private static bool MarkProcessedPair(ColliderBehaviour collider1, ColliderBehaviour collider2, Dictionary<ColliderBehaviour, HashSet<ColliderBehaviour>> processedPairs)
        {
            // Returns false when the pair was already recorded, and true the first time it is
            // seen.
            bool MarkPair(ColliderBehaviour c1, ColliderBehaviour c2, Dictionary<ColliderBehaviour, HashSet<ColliderBehaviour>> dictionary)
            {
                if (dictionary.TryGetValue(c1, out var value))
                {
                    return value.Add(c2);
                }

                // 20 is only an initial capacity hint for the set; it does not limit it.
                value = new HashSet<ColliderBehaviour>(20);
                dictionary[c1] = value;
                value.Add(c2);
                return true;
            }
            
            // The pair is keyed by the lower container Id, so (A,B) and (B,A) land in the same
            // set. Two colliders of one container have equal Ids and are keyed by collider2.
            return collider1.Container.Id < collider2.Container.Id
                ? MarkPair(collider1, collider2, processedPairs)
                : MarkPair(collider2, collider1, processedPairs);
        }
        
        /// <summary>
        /// Computes collisions between two instances of <see cref="ColliderBehaviour"/> on the specified drawing document page.
        /// </summary>
        /// <param name="page">The <see cref="DrawingDocumentPage"/> on which the collisions are calculated.</param>
        /// <param name="collider1">The first <see cref="ColliderBehaviour"/> to test for collisions.</param>
        /// <param name="collider2">The second <see cref="ColliderBehaviour"/> to test for collisions.</param>
        private void CalculateCollisions(DrawingDocumentPage page, ColliderBehaviour collider1, ColliderBehaviour collider2)
        {
            // Collision algorithm is based on the collider behaviours,
            // that is they can implement their own collision logic.
            // Collision event happens when a collider behaviour collides
            // with another collider behaviour
            var collisionPoints = collider1.GetCollisions(collider2);
            if (collisionPoints.Length != 0)
            {
               AddCollisions(page, collider1, collisionPoints);
            }
        }

        /// <summary>
        /// Clears all existing collision data for the specified drawing document page.
        /// </summary>
        /// <param name="page">The <see cref="DrawingDocumentPage"/> for which to clear collision data.</param>
        private void ClearCollisions(DrawingDocumentPage page)
        {
            if (collisionDictionary.TryGetValue(page, out var dictionary))
            {
                // The existing inner dictionary is cleared and reused, not replaced.
                dictionary.Clear();
                return;
            }
            collisionDictionary[page] = [];
        }

        /// <summary>
        /// Adds collision data for a specific drawing document item on a specific drawing document page.
        /// </summary>
        /// <param name="page">The <see cref="DrawingDocumentPage"/> where the collision has been detected.</param>
        /// <param name="collider">The <see cref="ColliderBehaviour"/> instance that makes up the collision area.</param>
        /// <param name="collisionPoints">
        /// An array of <see cref="CollisionPoint"/> instances that represent the collision points between items.
        /// </param>
        private void AddCollisions(DrawingDocumentPage page, ColliderBehaviour collider, CollisionPoint[] collisionPoints)
        {
            // Relies on ClearCollisions having created the page entry earlier in the same
            // calculation. Without it this lookup throws.
            var pageDictionary = collisionDictionary[page];
            if (!pageDictionary.TryGetValue(collider.Container, out var value))
            {
                value = [];
                pageDictionary[collider.Container] = value;
            }
            // Points from several colliders of the same container are appended to one list.
            value.AddRange(collisionPoints);
        }
    }
}
