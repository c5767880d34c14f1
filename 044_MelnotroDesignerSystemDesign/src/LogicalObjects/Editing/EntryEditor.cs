/*
 * Queues the commands that move pins between entries and keeps the mated connection entry's
 * components in step. When a pin is added to or removed from an entry whose mate is a terminated
 * ConnectionEntry, a single-pin component is created on the mate or removed from it. The two
 * collections record what earlier calls on the same editor have already queued, so repeated calls
 * pick distinct indices and distinct pins. GetMovePinsToAnotherEntryCommand drives a throwaway
 * instance: it unplugs each pin, re-homes it through SetPinEntry, and returns the combined
 * command.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Melnotro.Dxp.Classes;
using Melnotro.Infrastructure.Commands.Interfaces;
using Melnotro.Infrastructure.Commands.Types;
using Melnotro.Designer.SystemDesign.Commands.LogicalCommands;
using Melnotro.Designer.SystemDesign.ExternalData.SdObjectCreators.LibraryInterface;
using Melnotro.Designer.SystemDesign.Helpers;
using Melnotro.Designer.SystemDesign.LogicalObjects.Editing.ConnectionEditing;
using Melnotro.Designer.SystemDesign.LogicalObjects.Helpers;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Components;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Connections;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Entries;
using Rt_SystemDesign;

namespace Melnotro.Designer.SystemDesign.LogicalObjects.Editing
{
    internal class EntryEditor : BaseLogicalObjectEditor
    {
        #region Private Fields

        /// <summary>
        /// Pins whose components this editor has already queued for removal, so a later
        /// RemovePinFromEntry skips them.
        /// </summary>
        private readonly HashSet<Pin> pinsToRemove = new HashSet<Pin>();
        /// <summary>
        /// Per mated connection entry, how many components this editor has already queued for
        /// addition; AddPinToEntry uses it to offset the new pin index.
        /// </summary>
        private readonly Dictionary<ConnectionEntry, Int32> pinsToAdd = new Dictionary<ConnectionEntry, int>();

        private PhysicalConnectionEditor physicalConnectionEditor;

        #endregion

        #region Private Properties

        /// <summary>
        /// Created on first use and given this editor's AddCommand, so unplug commands it produces
        /// go out through this editor.
        /// </summary>
        private PhysicalConnectionEditor PhysicalConnectionEditor
        {
            get { return this.physicalConnectionEditor ?? (this.physicalConnectionEditor = new PhysicalConnectionEditor(this.PropertyCommandService, this.AddCommand)); }
        }

        #endregion

        #region Constructors

        internal EntryEditor(IPropertyCommandService propertyCommandService, Action<ICommand> commandOutputer = null)
            : base(propertyCommandService, commandOutputer)
        { }

        #endregion

        #region Internal Methods

        internal void SetModuleEntryConnection(ModuleEntry entry, LogicalConnection connection)
        {
            this.SetProperty<ModuleEntry, LogicalConnection>(entry, me => me.Connection, connection);
        }

        /// <summary>
        /// Queues the pin addition and then, if the entry's mate is a ConnectionEntry with a
        /// termination type, a new single-pin component on that mate's owner.
        /// </summary>
        internal void AddPinToEntry(Pin pin, BaseEntry entry)
        {
            this.AddCommand(new AddOrRemovePinToOrFromEntryCommand(entry, pin, AddOrRemoveOperation.Add));

            BaseEntry matedEntry = entry.MatedEntry;
            ConnectionEntry connectionEntry = matedEntry as ConnectionEntry;
            // No mate, a mate that is not a ConnectionEntry, or TERMINATION_NONE needs no
            // component, so only the pin command is queued.
            if (connectionEntry == null || connectionEntry.TerminationType == TerminationType.TERMINATION_NONE)
            {
                return;
            }

            // The counter is read before it is incremented, so the first addition for this
            // connection entry sees 0, the next one 1, and so on.
            var counter = this.pinsToAdd.TryGetValue(connectionEntry, out var pinsToAddCounter) ? pinsToAddCounter : 0;
            this.pinsToAdd[connectionEntry] = counter + 1;

            // Example: with 3 pins on the connection entry, the first call gets index 3 and a
            // second call on the same editor gets index 4, even if Pins has not changed between
            // the calls.
            var pinIndex = connectionEntry.Pins.Count() + counter;
            // Any existing pin's component serves as a template whose data is copied onto the new
            // component.
            var otherPin = connectionEntry.Pins.FirstOrDefault(p => p.Component is not null);
            var componentDesignator = connectionEntry.CreateSinglePinComponentDesignator(pinIndex, connectionEntry.TerminationType);
            
            Component component;
            switch (connectionEntry.TerminationType)
            {
                case TerminationType.CrimpFerrule:
                    component = new CrimpFerruleComponent(entry.Document.GenObjectId(), entry.Document.GenObjectId(), pinIndex);
                    break;
                case TerminationType.WireTermination:
                    component = new WireTerminationComponent(entry.Document.GenObjectId(), entry.Document.GenObjectId(), pinIndex);
                    break;
                default:
                    // Only CrimpFerrule and WireTermination have a component type here; any other
                    // type except TERMINATION_NONE throws after the pin command has already been
                    // queued.
                    throw new NotSupportedException($"Termination type {connectionEntry.TerminationType} is not supported");
            }

            component.Designator = componentDesignator;
            if (otherPin != null)
            {
                // The copy's result is not checked, so the component is added whether or not
                // copying succeeds.
                ComponentCreator.TryCopyComponent(otherPin.Component, component, entry.Document.GenObjectId);
            }
            var commandBuilder = new LogicalCommandBuilder(this.PropertyCommandService);
            // The component goes to the owner of the mated entry, not of the entry the pin was
            // added to.
            commandBuilder.AddComponent(component, matedEntry.Owner, matedEntry);
            this.AddCommand(commandBuilder.GetMultiCommand());
        }

        /// <summary>
        /// Queues the pin removal and then removes one component from the terminated mated
        /// ConnectionEntry, if one is left to remove.
        /// </summary>
        internal void RemovePinFromEntry(Pin pin, BaseEntry entry)
        {
            this.AddCommand(new AddOrRemovePinToOrFromEntryCommand(entry, pin, AddOrRemoveOperation.Remove));

            BaseEntry matedEntry = entry.MatedEntry;
            ConnectionEntry connectionEntry = matedEntry as ConnectionEntry;
            if (connectionEntry == null || connectionEntry.TerminationType == TerminationType.TERMINATION_NONE)
            {
                return;
            }

            // Picks, among pins not already chosen by this editor and that have a component, the
            // one whose designator sorts last under AlphaNumericComparator; it need not be the pin
            // being removed.
            Pin pinToRemove = connectionEntry.Pins.Except(this.pinsToRemove).Where(p => p.Component != null).OrderBy(p => p.Component.Designator, AlphaNumericComparator).LastOrDefault();
            Component componentToRemove = pinToRemove?.Component;
            if (componentToRemove == null)
            {
                return;
            }
            // Recorded so the next removal on this editor picks a different pin.
            this.pinsToRemove.Add(pinToRemove);
            var commandBuilder = new LogicalCommandBuilder(this.PropertyCommandService);
            commandBuilder.RemoveComponent(componentToRemove);
            this.AddCommand(commandBuilder.GetMultiCommand());
        }

        internal void AddPinsToEntry(IEnumerable<Pin> pins, BaseEntry entry)
        {
            pins.Foreach(pin => this.AddPinToEntry(pin, entry));
        }

        /// <summary>
        /// Does nothing when the pin already belongs to this exact entry instance. Otherwise it
        /// removes the pin from its old entry before adding it to the new one. A null entry only
        /// detaches the pin.
        /// </summary>
        internal void SetPinEntry(Pin pin, BaseEntry entry)
        {
            BaseEntry previousEntry = PinHelper.GetEntry(pin);
            if (ReferenceEquals(previousEntry, entry))
            {
                return;
            }

            if (previousEntry != null)
            {
                this.RemovePinFromEntry(pin, previousEntry);
            }

            if (entry != null)
            {
                this.AddPinToEntry(pin, entry);
            }
        }

        /// <summary>
        /// Builds a command that moves each of the pins into another entry, unplugging connected pins first.
        /// </summary>
        /// <remarks>
        /// <para>The pins does not have to be connected.</para>
        /// </remarks>
        /// <param name="pins">The pins to move into the entry</param>
        /// <param name="entry">The entry to plug the pins to.</param>
        /// <param name="propertyCommandService">The SD property command service used to build the commands.</param>
        /// <returns>A command to move the pins to the entry, or null if no pin has to be moved.</returns>
        public static ICommand GetMovePinsToAnotherEntryCommand(IEnumerable<Pin> pins, BaseEntry entry, IPropertyCommandService propertyCommandService)
        {
            // Pins already in the target entry are dropped; null means there is nothing to move.
            Pin[] pinsToProcess = pins.Where(p => PinHelper.GetEntry(p) != entry).ToArray();
            if (pinsToProcess.IsNullOrEmpty())
            {
                return null;
            }

            // A fresh editor keeps pinsToAdd and pinsToRemove scoped to this single move.
            EntryEditor entryEditor = new EntryEditor(propertyCommandService);

            foreach (Pin pin in pinsToProcess)
            {
                EntriesConnection entriesConnection = PinHelper.GetEntriesConnection(pin);
                if (entriesConnection != null)
                {
                    // Unplugging comes before the entry change, while the pin still belongs to its
                    // old entries connection.
                    entryEditor.PhysicalConnectionEditor.UnplugPinIfConnected(pin, entriesConnection);
                }

                // Change entry
                entryEditor.SetPinEntry(pin, entry);
            }

            return entryEditor.GetMultiCommand();
        }

        #endregion

        #region Private Fields

        /// <summary>
        /// Shared ordering used by RemovePinFromEntry to choose the last component designator.
        /// </summary>
        private static readonly AlphaNumericComparator AlphaNumericComparator = new AlphaNumericComparator(StringComparison.CurrentCulture, false);

        #endregion
    }
}
