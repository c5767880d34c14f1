/*
 * Sets one slot of a pin pair, expressed as an AddOrRemoveCommand: a non-null pin makes it an Add
 * and a null pin makes it a Remove. DoRemove remembers the pin it clears before nulling the slot.
 * DoAdd writes the command's pin, or the remembered one when the pin is null. That fallback lets a
 * Remove be undone by putting back the pin that was cleared.
 */
using Melnotro.Designer.SystemDesign.LogicalObjects.Helpers;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Components;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Nets;
using Melnotro.Infrastructure.Commands.Implementation;
using Melnotro.Infrastructure.Commands.Types;
using System.Linq.Expressions;

namespace Melnotro.Designer.SystemDesign.Commands.LogicalCommands
{
    public class SetNetPinCommand : AddOrRemoveCommand<PinPair, Pin>
    {
        /// <summary>
        /// Slot position in the pair, passed to the indexer on every read and write.
        /// </summary>
        private readonly int index;
        /// <summary>
        /// Pin that occupied the slot when DoRemove last ran; it is null until DoRemove has been
        /// called.
        /// </summary>
        private Pin previousPin;

        public SetNetPinCommand(PinPair net, Pin pin, int index) : base(
            net, pin, pin != null ? AddOrRemoveOperation.Add : AddOrRemoveOperation.Remove,
            null, null, "Pins")
        {
            this.index = index;
        }

        #region Convenience Properties
        private PinPair Net => Container;
        private Pin Pin => Item;
        #endregion

        #region Add & Remove Support

        protected override void DoAdd()
        {
            // With a null Pin, as in undoing a Remove, this restores the pin that DoRemove saved.
            Net[index] = Pin ?? previousPin;
        }

        protected override void DoRemove()
        {
            previousPin = Net[index];
            Net[index] = null;
        }
        #endregion
    }
}
