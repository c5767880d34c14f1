/*
 * Adapts a temporary no-connect component so that it acts as a component that terminates a wire
 * and carries a single pin. A second, typed reference to the same object is kept so that the
 * no-connect members (pin, entries, index, pin number) can be read. The id lookup is overridden to
 * build a compound id from two entry definitions of the harness behind the first entry.
 */
using System;
using System.Linq;

using Melnotro.Designer.SystemDesign.LogicalObjects.Helpers;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Components;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Connections;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.HarnessSource;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.PhysicalConnections;

using Rt_SystemDesign.Interfaces;

namespace Melnotro.Designer.SystemDesign.LogicalObjects.Adapters
{
    internal class NoConnectTemporaryComponentAdapter : ComponentAdapter
    {
        private readonly NoConnectTemporaryComponent adaptedNoConnect;

        internal NoConnectTemporaryComponentAdapter(NoConnectTemporaryComponent adaptedObject)
            : base(adaptedObject)
        {
            adaptedNoConnect = adaptedObject;
        }

        public override bool IsWireTermination()
        {
            return true;
        }

        public override string GetDesignator()
        {
            return AdaptedObject.Designator;
        }

        public override ISdPinList GetPins()
        {
            // The list holds that one pin, or is empty if the pin is null, because PinList drops
            // nulls.
            return new PinList(new[] { adaptedNoConnect.Pin });
        }

        /// <summary>
        /// Returns false with a null id unless all of these hold: both entries exist, the first
        /// entry's connection is a HarnessConnection with a harness definition, and both entries
        /// map to entry definitions in that one harness. Otherwise the id joins the two definition
        /// ids, the index and the pin number. For example, definitions 3 and 5, index 0 and pin 2
        /// give "nc,3,5,0,2".
        /// </summary>
        protected override bool TryGetIdFromDefinition(out string compoundId)
        {
            compoundId = null;

            ConnectionEntry entry1 = adaptedNoConnect.Entry1;
            ConnectionEntry entry2 = adaptedNoConnect.Entry2;
            if (entry1 == null || entry2 == null)
            {
                return false;
            }

            HarnessDefinition harness = (entry1.Connection as HarnessConnection)?.HarnessDefinition;
            if (harness == null)
            {
                return false;
            }

            EntryDefinition entryDefinition1 = GetEntryDefinition(entry1, harness);
            EntryDefinition entryDefinition2 = GetEntryDefinition(entry2, harness);
            if (entryDefinition1 == null || entryDefinition2 == null)
            {
                return false;
            }

            compoundId = $"nc,{entryDefinition1.Id},{entryDefinition2.Id},{adaptedNoConnect.Index},{adaptedNoConnect.PinNumber}";
            return true;
        }

        private EntryDefinition GetEntryDefinition(ConnectionEntry entry, HarnessDefinition harness)
        {
            // The entry number is reduced by one before it is compared with Order, so entry number
            // 1 selects the definition whose Order is 0. The first match wins, and no match gives
            // null.
            int entryNumber = EntryHelper.GetConnectionEntryNumber(entry) - 1;
            return harness.EntryDefinitions.FirstOrDefault(e => e.Order == entryNumber);
        }
    }
}
