/*
 * Command that resets a linked property's relative position through the supplied provider.
 */
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
using Melnotro.Infrastructure.Commands.Implementation;

namespace Melnotro.Designer.SystemDesign.Commands.GraphicalCommands
{
    public class ResetRelativePositionCommand(LinkedPropertyDocumentItem linkedProperty,
            IRelativePositionProvider<LinkedPropertyDocumentItem, LinkedItemRelativePosition> provider)
        : CommandBase
    {
        public override void Execute()
        {
            provider.ResetPosition(linkedProperty);
        }

        /// <summary>
        /// Rollback repeats the same reset instead of restoring an earlier position, because no
        /// prior position is stored.
        /// </summary>
        public override void Rollback()
        {
            provider.ResetPosition(linkedProperty);
        }
    }
}
