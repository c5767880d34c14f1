/*
 * Decides whether two colliders overlap by comparing two sets of rectangular bounds. A provider
 * function picks the bounds for a pair of colliders. Check tests every bound of the first set
 * against every bound of the second and gathers the overlaps into a CollisionRuleResult. Two
 * switches decide which overlaps count: line mode skips pairs that lie at right angles, and vertex
 * mode also keeps intersections that reduce to a point.
 */
using System;
using System.Collections.Generic;

namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Behaviours.Collision;

public abstract class BaseCollisionRuleBounds(Func<ColliderBehaviour, ColliderBehaviour, Bounds[]> boundsProvider) : CollisionRule
{
    /// <summary>
    /// Supplied once through the primary constructor and never replaced, so a rule always computes
    /// bounds the same way.
    /// </summary>
    private Func<ColliderBehaviour, ColliderBehaviour, Bounds[]> BoundsProvider { get; } = boundsProvider;
    
    public bool UseVertexIntersections { get; set; }

    public bool UseLineIntersection { get; set; }

    public double LineIntersectionTolerance { get; set; } = 4;

    public override bool CanExcludeAnyCollision => false;
    
    public Bounds[] GetBounds(ColliderBehaviour current, ColliderBehaviour other)
    {
        return BoundsProvider(current, other);
    }
    
    protected CollisionRuleResult Check(Bounds[] bounds1, Bounds[] bounds2)
    {
        List<Bounds> intersections = null;
        foreach (var ownBound in bounds1)
        {
            foreach (var otherBound in bounds2)
            {
                // In line mode, a bound that is horizontal within the tolerance, paired with one
                // that is vertical, is skipped in either order, so crossing lines never count.
                // Parallel or unclassified pairs still go on to GetIntersection.
                if (UseLineIntersection && (ownBound.IsHorizontal(LineIntersectionTolerance) && otherBound.IsVertical(LineIntersectionTolerance) || (ownBound.IsVertical(LineIntersectionTolerance) && otherBound.IsHorizontal(LineIntersectionTolerance))))
                {
                    continue;
                }
                var intersection = ownBound.GetIntersection(otherBound);
                if (intersection != null)
                {
                    if (!UseVertexIntersections)
                    {
                        // Without vertex mode, an empty intersection, a single point such as a
                        // shared corner or the meeting ends of two lines, does not count.
                        if (intersection.Value.IsEmpty())
                        {
                            continue;
                        }
                    }
                    // The list is created only when the first intersection is kept, so a pair with
                    // no kept overlaps passes null and the result becomes Include.
                    intersections ??= [];
                    intersections.Add(intersection.Value);
                }
            }
        }
        return new CollisionRuleResult(intersections?.ToArray(), bounds1, bounds2);
    }
}
