/*
 * Relative-position contracts for drawing items: check applicability, get, set or reset an item's
 * position.
 */
namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation
{
    public interface IRelativePositionProvider
    {
        bool CanApplyRelativePosition(DrawingDocumentItem item);

        RelativePosition GetRelativePosition(DrawingDocumentItem item);

        void SetRelativePosition(DrawingDocumentItem item, RelativePosition position);

        void ResetPosition(DrawingDocumentItem item);
    }

    /// <summary>
    /// Typed variant; TItem is contravariant, so a provider for a base item type also accepts
    /// derived item types.
    /// </summary>
    public interface IRelativePositionProvider<in TItem, TPosition>
        where TItem : DrawingDocumentItem
        where TPosition : RelativePosition
    {
        bool CanApplyRelativePosition(TItem item);

        TPosition GetRelativePosition(TItem item);

        void SetRelativePosition(TItem item, TPosition position);

        void ResetPosition(TItem item);
    }
}
