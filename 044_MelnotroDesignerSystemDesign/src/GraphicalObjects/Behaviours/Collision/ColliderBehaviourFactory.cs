/*
 * Builds a ColliderBehaviour for a document item from a fixed table that maps each item type to an
 * array of collision rules. The lookup uses the item's exact runtime type, so a subclass of a
 * listed type is not found. The private helpers are the predicates and bound providers those rules
 * call for module entries, connection points and connections. The table and its rule objects are
 * static. The same rule array instance is handed to every behaviour built for a given type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Melnotro.Designer.SdDrawing.Implementation.Extensions;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Connection;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Rendering;
using Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Page.Items;

namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Behaviours.Collision;

public static class ColliderBehaviourFactory
{
    public static ColliderBehaviour CreateColliderBehaviour(DrawingDocumentItem item)
    {
        // GetType returns the concrete runtime type, so CreateBehaviourByType throws for any item
        // whose exact class is not a key in the table.
        return CreateBehaviourByType(item.GetType());
    }
        
    private static Bounds[] ConnectionWithDrawingItemBounds(ConnectionDocumentItem connection, DrawingDocumentItem drawingItem)
    {
        // When both items are connections this provider gives no bounds, so it finds no overlap.
        // The dedicated connection-to-connection rule in the table handles that pair instead.
        if (drawingItem is ConnectionDocumentItem)
            return [];
            
        return connection.GetCollisionBounds().Select(c => new Bounds(c)).ToArray();
    }
    
    private static bool ConnectionBranchOrEditing(ConnectionDocumentItem c, DrawingDocumentItem o)
    {
        // The && binds tighter than ||. The pair is ignored either when the connection is a branch
        // that is not being edited, or when its parent is editing and
        // GraphicConnectionHelper.IsBranchSame holds for the two items.
        return c.IsBranch && !c.IsEditing ||
               (c.IsParentEditing && GraphicConnectionHelper.IsBranchSame(c, o));
    }
        
    private static bool IsConnectionBelongLinePoint(ConnectionDocumentItem connection, ConnectionPointDocumentItem point)
    {
        // The only false result, meaning the pair is not ignored, comes from an endpoint of this
        // connection that is a visual point and whose Direction matches the segment's direction.
        // Any other point yields true, including a point that is not one of the connection's two
        // endpoints.
        if (connection.FirstPoint == point || connection.SecondPoint == point)
        {
            if (point.ConnectionItemType == ConnectionDrawingItemTypes.Visual)
            {
                var other = GraphicConnectionHelper.OtherPoint(connection, point);
                // The vector runs from the other endpoint to this point and is snapped by
                // ToOrthoNormalized using the line thickness before it is compared with the
                // point's own Direction.
                if ((point.ConnectToPosition - other.ConnectToPosition).ToOrthoNormalized(lineThickness) == point.Direction)
                {
                    return false;
                }
            }
        }
        
        return true;
    }
    
    private static bool ConnectionWithSameConnectionPoint(ConnectionDocumentItem c1, ConnectionDocumentItem c2)
    {
        // True when the two connections share any endpoint, whichever end of each it is.
        return c1.SecondPoint == c2.FirstPoint || 
               c1.FirstPoint  == c2.FirstPoint || 
               c1.SecondPoint == c2.SecondPoint || 
               c1.FirstPoint  == c2.SecondPoint;
    }

    private static bool IgnoreIfZeroLineConnectingWithPoint(ConnectionDocumentItem c, ConnectionPointDocumentItem o)
    {
        // Looks for a zero-length line attached to either endpoint of the connection that also
        // contains the given point.
        var isFirstPointConnected = c.FirstPoint.ConnectedLines.Any(l => l.IsLineZero && l.ConnectionPoints.Contains(o));
        var isSecondPointConnected = c.SecondPoint.ConnectedLines.Any(l => l.IsLineZero && l.ConnectionPoints.Contains(o));
        return isFirstPointConnected || isSecondPointConnected;
    }
    
    private static bool ConnectionPointCornerPoint(ConnectionPointDocumentItem p, DrawingDocumentItem o)
    {
        return p.ConnectionItemType == ConnectionDrawingItemTypes.Visual ;
    }
    
    /// <summary>
    /// Stored negated, so every Extend call in the table receives minus the default collision bound
    /// margin.
    /// </summary>
    private static readonly double boundCollisionOffset = -RenderingDefaults.Connection.DefaultCollisionBoundMargin;
    private static readonly double lineThickness = RenderingDefaults.Connection.DefaultLineThickness;

    private static Bounds GetLineBound(Rect b)
    {
        return new Bounds(b);
    }
    
    /// <summary>
    /// The test depends on the other connection. If it is not a visual line, every rectangle of the
    /// first connection is kept. If it is horizontal, only horizontal-shaped rectangles are kept,
    /// and if it is vertical, only vertical-shaped ones. A visual line that is neither horizontal
    /// nor vertical keeps them all.
    /// </summary>
    private static bool FilterBounds(ConnectionDocumentItem item1, ConnectionDocumentItem item2, Rect b)
    {
        if (!item2.IsVisualLine)
            return true;
        
        if (item2.IsLineHorizontal)
            return IsRectHorizontal(b, lineThickness);

        return !item2.IsLineVertical || IsRectVertical(b, lineThickness);
    }
    
    private static bool IsRectHorizontal(Rect bound, double tolerance)
    {
        // Both comparisons are strict. With a tolerance of 4, a 50 by 2 rectangle is horizontal, 2
        // by 50 is vertical, and 3 by 3 or 4 by 50 is neither.
        return bound.Height < tolerance && bound.Width > tolerance;
    }

    private static bool IsRectVertical(Rect bound, double tolerance)
    {
        return bound.Height > tolerance && bound.Width < tolerance;
    }
    
    // Mind that being based on types, greater granularity not possible currently
    private static readonly Dictionary<Type, CollisionRule[]> typeRules = new()
    {
        {
            typeof(ModuleDocumentItem),
            new CollisionRule[]
            {
                new CollisionRuleContainerBounds { UseVertexIntersections = true }, 
                new CollisionRuleIgnoreChildren()
            }
        },
        {
            typeof(ModuleEntryDocumentItem),
            [
                new CollisionRulePredicateBounds<ModuleEntryDocumentItem, ConnectionPointDocumentItem>(
                    (entry, point) => [ new Bounds(entry.GetBounds()).Extend(boundCollisionOffset) ],
                    (entry, point) => point.IsEditing || point.PinItem == entry || entry.IsSystem,
                    (entry, point) => [ new Bounds(entry.GetBoundsWithOpenEnd()).Extend(boundCollisionOffset) ]
                ),
                new CollisionRulePredicateBounds<ModuleEntryDocumentItem, ConnectionDocumentItem>(
                    (entry, connection) => [ new Bounds(entry.GetBounds()).Extend(boundCollisionOffset) ],
                    (entry, connection) => entry.IsSystem || connection.ConnectionPoints.Any(point => point.PinItem == entry),
                    (entry, point) => [ new Bounds(entry.GetBoundsWithOpenEnd()).Extend(boundCollisionOffset) ]
                ),
                new CollisionRuleCustomTypeBounds<ModuleEntryDocumentItem>(
                    c => [ new Bounds(c.GetBoundsWithOpenEnd()).Extend(boundCollisionOffset) ],
                    [DrawingDocumentItemType.Module, DrawingDocumentItemType.ModuleEntry]
                ),
                new CollisionRuleIgnoreTypePredicate<ModuleEntryDocumentItem, ModuleDocumentItem>(
                    (c, m) => c.Parent == null || c.Parent == m
                ),
                new CollisionRuleIgnoreTypePredicate<ModuleEntryDocumentItem, VirtualModuleDocumentItem>(
                    (c, m) => c.Parent == null || c.Parent == m
                ),
                new CollisionRuleIgnoreTypePredicate<ModuleEntryDocumentItem, PlaceableComponentDocumentItem>(
                    (c, m) => c.Parent == null || c.Parent == m
                ),
                new CollisionRuleIgnoreTypePredicate<ModuleEntryDocumentItem, ConnectionDocumentItem>(
                    (c, m) => c.IsInlineConnection
                ),
                new CollisionRuleIgnoreTypePredicate<ModuleEntryDocumentItem, ConnectionPointDocumentItem>(
                    (c, m) => c.IsInlineConnection
                ),
            ]
        },
        {
            typeof(ConnectionPointDocumentItem),
            [
                new CollisionRuleContainerBounds(),
                new CollisionRuleIgnoreTypePredicate<ConnectionPointDocumentItem, DrawingDocumentItem>(
                    "ConnectionPointPinItem", 
                    (p, o) => p.PinItem == o || p.IsEditing && p.PinItem?.Parent == o
                ),
                new CollisionRuleIgnoreTypePredicate<ConnectionPointDocumentItem, ConnectionPointDocumentItem>(
                    "TwoConnectedPointsOfSameBranchConnectedByZeroLine",
                    (p1, p2) => p1.IsJunction && p1.ConnectedBranches.Contains(p2.BranchItem) && p2.BranchItem.Children.Count == 1
                ),
                new CollisionRuleIgnoreTypePredicate<ConnectionPointDocumentItem, ConnectionPointDocumentItem>(
                    (c1, c2) => c1.MatedConnectionPoint == c2
                )
            ]
        },
        {
            typeof(ConnectionDocumentItem),
            [
                new CollisionRuleIgnoreTypePredicate<ConnectionDocumentItem, DrawingDocumentItem>(
                    "IgnoreIntersectionBranchEditing",
                    ConnectionBranchOrEditing
                ),
                new CollisionRuleIgnoreTypePredicate<ConnectionDocumentItem, ConnectionPointDocumentItem>(
                    "IgnoreIntersectionVisualLineWithOwnPoint",
                    IsConnectionBelongLinePoint
                ),
                new CollisionRulePredicateBounds<ConnectionDocumentItem, ConnectionDocumentItem>(
                    (c1, c2) => c1.GetCollisionBounds().Where(b => FilterBounds(c1, c2, b)).Select(r => GetLineBound(r)).ToArray(),
                    (c, p) => c.ConnectionPoints.Intersect(p.ConnectionPoints).Any(j => j.IsJunction),
                    (c1, c2) => c1.GetCollisionBounds().Where(b => FilterBounds(c1, c2, b)).Select(r => GetLineBound(r)).ToArray()
                )
                {
                    // For connection pairs, line mode drops perpendicular segment pairs within the
                    // line thickness, and vertex mode is off. Together with FilterBounds this
                    // means two connections collide only where same-orientation segments overlap
                    // in more than a single point.
                    UseLineIntersection = true, 
                    LineIntersectionTolerance = lineThickness,
                    UseVertexIntersections = false
                },
                new CollisionRulePredicateBounds<ConnectionDocumentItem, DrawingDocumentItem>(ConnectionWithDrawingItemBounds)
            ]
            
        },
        {
            typeof(VirtualModuleDocumentItem),
            new CollisionRule[]
            {
                new CollisionRuleContainerBounds { UseVertexIntersections = true }, 
                new CollisionRuleIgnoreChildren()
            }
        },
        {
            typeof(PlaceableComponentDocumentItem),
            new CollisionRule[]
            {
                new CollisionRuleContainerBounds { UseVertexIntersections = true }, 
                new CollisionRuleIgnoreChildren()
            }
        }
    };

    private static ColliderBehaviour CreateBehaviourByType(Type type)
    {
        // Modules, virtual modules and placeable components share the same container-bounds and
        // ignore-children rules. Module entries, connection points and connections have their own
        // rules. Any other type is rejected here rather than given an empty rule set.
        if (!typeRules.TryGetValue(type, out var rules))
        {
            throw new ArgumentException($"Type {type} collision rules not described in factory dictionary");
        }

        // Each call creates a new behaviour, but it wraps the table's existing array for that
        // type.
        return new ColliderBehaviour(rules);
    }
} 
