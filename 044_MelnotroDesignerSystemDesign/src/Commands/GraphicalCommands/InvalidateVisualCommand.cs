/*
 * Carries a redraw request as data rather than doing work, since Execute and Rollback are empty.
 * It records who asked, which drawing or logical object is affected, and whether the target itself
 * or its children are meant. Each constructor fills one combination of these properties.
 */
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Page.Items;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.UI.InteractiveProperties.Messages;
using Melnotro.Infrastructure.Commands.Implementation;

namespace Melnotro.Designer.SystemDesign.Commands.GraphicalCommands
{
    public class InvalidateVisualCommand : CommandBase, IInvalidateVisualCommand
    {
        public InvalidateVisualCommand(object sender, DrawingDocumentItem target, InvalidateType invalidateType)
        {
            Sender = sender;
            Target = target;
            Type = invalidateType;
        }

        public InvalidateVisualCommand(object sender, DrawingDocumentItem target)
            : this(sender, target, InvalidateType.Target)
        {
        }

        /// <summary>
        /// In this variant Target stays null and LogicalTarget is set instead, with Type fixed to
        /// Target.
        /// </summary>
        public InvalidateVisualCommand(object sender, BaseLogicalObject target)
        {
            Sender = sender;
            LogicalTarget = target;
            Type = InvalidateType.Target;
        }

        /// <summary>
        /// Chains to the main constructor with InvalidateType.Children and then records ItemsType;
        /// a null itemTypes leaves ItemsType null.
        /// </summary>
        public InvalidateVisualCommand(object sender, ItemsHostDrawingDocumentItem target, DrawingDocumentItemType? itemTypes)
            : this(sender, target, InvalidateType.Children)
        {
            ItemsType = itemTypes;
        }

        public object Sender { get; }

        public DrawingDocumentItem Target { get; }

        public BaseLogicalObject LogicalTarget { get; }

        public InvalidateType Type { get; }

        public DrawingDocumentItemType? ItemsType { get; }

        public override void Execute() { }

        public override void Rollback() { }
    }
}
