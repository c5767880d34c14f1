/*
 * Routes invalidation requests from an item to the right target: the item's visual, its page's
 * visual or collision data, or the children of an item host.
 */
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Page.Items;
using Melnotro.Designer.SystemDesign.UI.InteractiveProperties;
using Melnotro.Designer.SystemDesign.UI.InteractiveProperties.Messages;
using Melnotro.Infrastructure.Extensions;
using Melnotro.Infrastructure.Interfaces;

namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Behaviours
{
    public class InvalidateBehaviour : BehaviourBase
    {
        /// <summary>
        /// Static, so it can be called without an item; a null context sends nothing.
        /// </summary>
        public static void InvalidateProperties(IDocumentContext documentContext)
        {
            documentContext?.SendMessage(new DrawingPrimitiveChangedMessage());
        }

        public void Invalidate(InvalidateType invalidateType, DrawingDocumentItemType? itemsType)
        {
            switch (invalidateType)
            {
                case InvalidateType.Target:
                    this.Container.InvalidateVisual();
                    break;
                case InvalidateType.TargetPage:
                    this.Container.Page.InvalidateVisual();
                    break;
                case InvalidateType.TargetPageCollision:
                    this.Container.Page.InvalidateCollision();
                    break;
                // Every other InvalidateType targets children and applies only when the container
                // hosts items. A null itemsType invalidates all children; a value invalidates only
                // children of that type.
                default:
                    if (this.Container is not ItemsHostDrawingDocumentItem item) return;
                    if (itemsType is {} itemType)
                        item.InvalidateChildren(itemType);
                    else
                        item.InvalidateChildren();
                    break;
            }
        }
    }
}
