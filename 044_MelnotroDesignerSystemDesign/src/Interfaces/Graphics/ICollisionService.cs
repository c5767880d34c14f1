/*
 * Collision queries for drawing items. They cover a yes/no check, the collision points of one
 * item, and the bounds for a pair of items, and each has an overload taking rule names to exclude.
 * InvalidateCollisions takes no arguments.
 */
using Melnotro.Designer.SystemDesign.GraphicalObjects.Behaviours.Collision;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
using System.Collections.Generic;

namespace Melnotro.Designer.SystemDesign.Interfaces.Graphics
{
    public interface ICollisionService
    {
        /// <summary>
        /// ignoreChildren defaults to false here, but the excludeRules overload requires it.
        /// </summary>
        bool HasCollisions(DrawingDocumentItem item, bool ignoreChildren = false);
        bool HasCollisions(DrawingDocumentItem item, bool ignoreChildren, string[] excludeRules);
        CollisionPoint[] GetCollisions(DrawingDocumentItem item);
        CollisionPoint[] GetCollisions(DrawingDocumentItem item, string[] excludeRules);
        IEnumerable<Bounds> GetBounds(DrawingDocumentItem item, DrawingDocumentItem other);
        IEnumerable<Bounds> GetBounds(DrawingDocumentItem item, DrawingDocumentItem other, string[] excludeRules);
        void InvalidateCollisions();
    }
}
