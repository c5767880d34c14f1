using System;
using System.Windows;

namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation
{
    /// <summary>
    /// Defines behavior to add comments for DrawingItemDocument
    /// </summary>
    public interface ICommentableDocumentItem
    {
        /// <summary>
        /// Returns identifier that used in a server repository
        /// </summary>
        Int32? PersistentId { get; }

        /// <summary>
        /// Gets the area, covered by the object.
        /// Used to place a comment mark over the object area
        /// </summary>
        Rect GetArea();

        /// <summary>
        /// Gets the default position of the comment mark.
        /// </summary>
        /// <remarks>
        /// If method doesn't return position, then comment will be placed over the center of the item.
        /// </remarks>
        Point? GetCommentMarkDefaultPosition();
    }
}
