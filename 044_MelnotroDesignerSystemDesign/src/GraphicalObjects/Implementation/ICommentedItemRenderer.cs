using Melnotro.Designer.SdDrawing.Implementation.Graphics.Wrappers.DrawingContext;

namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation
{
    /// <summary>
    /// Defines a renderer for an entity with associated comments
    /// </summary>
    public interface ICommentedItemRenderer
    {
        /// <summary>
        /// Draws a highlight layer for the object. Used to indicate current item in conflict ship assistant
        /// </summary>
        void RenderHighlight(DrawingContextWrapper context);
    }
}
