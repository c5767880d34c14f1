/*
 * Adds a pin to an entry or removes it, as an AddOrRemoveCommand with the entry as container and
 * "Pins" as the property name. Both directions delegate to EntryHelper. Removal is skipped when
 * the pin no longer reports an entry, so undoing or repeating a removal on an already detached pin
 * does nothing.
 */
using Melnotro.Designer.SystemDesign.LogicalObjects.Helpers;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Components;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Entries;
using Melnotro.Infrastructure.Commands.Implementation;
using Melnotro.Infrastructure.Commands.Types;

namespace Melnotro.Designer.SystemDesign.Commands.LogicalCommands
{
    public class AddOrRemovePinToOrFromEntryCommand : AddOrRemoveCommand<BaseEntry, Pin>
    {
        public AddOrRemovePinToOrFromEntryCommand(BaseEntry entry, Pin pin, AddOrRemoveOperation operation) : base(entry, pin, operation, null, null, "Pins")
        {
        }

        #region Convenience Properties

        private BaseEntry Entry
        {
            get { return Container; }
        }

        private Pin Pin
        {
            get { return Item; }
        }

        #endregion

        #region Add & Remove Support

        protected override void DoAdd()
        {
            EntryHelper.AddPin(Entry, Pin);
        }

        /// <summary>
        /// Returns early when the pin has no entry, leaving EntryHelper.RemovePin uncalled for a
        /// pin that is already detached.
        /// </summary>
        protected override void DoRemove()
        {
            if (Pin.GetEntry() == null)
            {
                return;
            }

            EntryHelper.RemovePin(Entry, Pin);
        }

        #endregion
    }
}
