/*
 * Immutable message asking for a redraw of a graphical item or a logical object. It carries an
 * invalidate type and an optional item-type filter, all set in the constructor.
 */
using Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Page.Items;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
using Infrastructure.Messaging.Interfaces;

namespace Melnotro.Designer.SystemDesign.UI.InteractiveProperties.Messages
{
    public class InvalidateVisualMessage : IInvalidateVisualMessage
    {

        #region Constructors

        public InvalidateVisualMessage(object sender, DrawingDocumentItem target, BaseLogicalObject logicalTarget, InvalidateType type, DrawingDocumentItemType? itemsType)
        {
            Sender = sender;
            Target = target;
            Type = type;
            ItemsType = itemsType;
            LogicalTarget = logicalTarget;
        }
        #endregion

        #region Interfaces

        public DrawingDocumentItemType? ItemsType { get; }

        public object Sender { get; }

        public DrawingDocumentItem Target { get; }
        public BaseLogicalObject LogicalTarget { get; }
        public InvalidateType Type { get; }

        /// <summary>
        /// Message routing sees the graphical target when there is one, otherwise the logical
        /// target; it sees null when both are null.
        /// </summary>
        object ISpecifiedMessage.Target => (object)Target ?? LogicalTarget;

        #endregion
    }
}
