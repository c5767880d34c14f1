/*
 * Adds and removes pins on a component while keeping their entry assignments and physical mating
 * consistent. Sub-editors for entries, physical connections and internal connections are created
 * on first use and share this editor's AddCommand, so their commands land in the same stream as
 * this editor's own. pinsForMaiting records the counterpart pins already chosen for mating, so
 * successive AddPin calls on one editor do not pick the same counterpart twice.
 */
using Melnotro.Designer.SystemDesign.Helpers;
using Melnotro.Designer.SystemDesign.LogicalObjects.Comparers;
using Melnotro.Designer.SystemDesign.LogicalObjects.Editing.ConnectionEditing;
using Melnotro.Designer.SystemDesign.LogicalObjects.Helpers;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Components;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Entries;
using Melnotro.Infrastructure.Commands.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Melnotro.Designer.SystemDesign.LogicalObjects.Editing
{
    internal class ComponentEditor : BaseLogicalObjectEditor
    {
        private EntryEditor entryEditor;
        private PhysicalConnectionEditor physicalConnectionEditor;
        private InternalPhysicalConnectionEditor internalPhysicalConnectionEditor;
        /// <summary>
        /// Grows for the editor's lifetime, and nothing here removes entries from it.
        /// </summary>
        private HashSet<Pin> pinsForMaiting = new HashSet<Pin>();

        internal ComponentEditor(IPropertyCommandService propertyCommandService, Action<ICommand> commandOutputer = null) : base(propertyCommandService, commandOutputer)
        {
        }

        /// <summary>
        /// Passing this.AddCommand means the child editor's commands go through this editor's
        /// outputer, whether that is the owned MultiCommand or the external callback.
        /// </summary>
        private EntryEditor EntryEditor
        {
            get
            {
                if (this.entryEditor == null)
                {
                    this.entryEditor = new EntryEditor(this.PropertyCommandService, this.AddCommand);
                }

                return this.entryEditor;
            }
        }

        private PhysicalConnectionEditor PhysicalConnectionEditor
        {
            get
            {
                if (this.physicalConnectionEditor == null)
                {
                    this.physicalConnectionEditor = new PhysicalConnectionEditor(this.PropertyCommandService, this.AddCommand);
                }

                return this.physicalConnectionEditor;
            }
        }

        private InternalPhysicalConnectionEditor InternalPhysicalConnectionEditor
        {
            get
            {
                if (this.internalPhysicalConnectionEditor == null)
                {
                    this.internalPhysicalConnectionEditor = new InternalPhysicalConnectionEditor(this.PropertyCommandService, this.AddCommand);
                }

                return this.internalPhysicalConnectionEditor;
            }
        }

        /// <summary>
        /// First queues adding the pin to the component's Pins. Then it walks the entries in order.
        /// For each entry, it sorts the mated entry's pins by PinComparer.Default and takes the
        /// first pin that is neither reserved nor already mated. The first entry that yields such a
        /// pin receives the new pin, the two pins are mated, and the counterpart is reserved. If no
        /// entry yields one, the pin goes unmated to the first entry. Example: entry A's mated
        /// entry has all pins mated and entry B's has a free pin q, so A is skipped and the pin
        /// joins B and mates with q.
        /// </summary>
        internal void AddPin(Pin pin, Component component, BaseEntry[] componentEntries)
        {

            this.AddItem(component, pin, "Pins");

            // With null or no entries, the pin is added to the component but assigned to no entry.
            if (componentEntries.IsNullOrEmpty())
            {
                return;
            }

            foreach (BaseEntry entry in componentEntries)
            {
                IComparer<Pin> pinsPriorityComparer = PinComparer.Default;
                // An entry with no MatedEntry gives null here and is skipped.
                Pin matedPin = entry.MatedEntry?.GetPins().OrderBy(p => p, pinsPriorityComparer).FirstOrDefault(p => !pinsForMaiting.Contains(p) && p.GetMatedPin() == null);
                if (matedPin != null)
                {
                    this.EntryEditor.AddPinToEntry(pin, entry);
                    this.PhysicalConnectionEditor.MatePinsTryToUseExistingConnections(matedPin, pin, false);
                    this.pinsForMaiting.Add(matedPin);
                    return;
                }
            }

            this.EntryEditor.AddPinToEntry(pin, componentEntries.First());
        }

        /// <summary>
        /// Tears down the pin's links before removing it. It unplugs the pin from its entries
        /// connection if it has one, removes it from every internal connection and clears its
        /// entry. Only then does it queue removing the pin from its component's Pins.
        /// </summary>
        internal void RemovePin(Pin pin)
        {
            var entry = pin.GetEntriesConnection();
            if (entry != null)
            {
                this.PhysicalConnectionEditor.UnplugPinIfConnected(pin, entry);
            }
            this.InternalPhysicalConnectionEditor.RemovePinFromAllConnections(pin);
            this.EntryEditor.SetPinEntry(pin, null);
            this.RemoveItem(pin.Component, pin, "Pins");
        }

    }
}
