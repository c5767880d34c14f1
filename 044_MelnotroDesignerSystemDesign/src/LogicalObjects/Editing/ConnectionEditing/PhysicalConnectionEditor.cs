/*
 * Builds undoable edits that connect, disconnect, mate and swap pins through physical connections
 * held by entries connections. Each static Get...Command method creates a fresh editor, runs a
 * sequence of edits on it and returns GetMultiCommand. The removedPins and removedConnections sets
 * hold what earlier steps of the same sequence have already detached, so later lookups treat those
 * pins and connections as gone. Net, entry and pin property changes are handed to lazily created
 * helper editors.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Designer.SystemDesign.Eco.Implementation;
using Melnotro.Designer.SystemDesign.Helpers;
using Melnotro.Designer.SystemDesign.LogicalObjects.Comparers;
using Melnotro.Designer.SystemDesign.LogicalObjects.Exceptions;
using Melnotro.Designer.SystemDesign.LogicalObjects.Helpers;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Components;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Connections;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Entries;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Nets;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.PhysicalConnections;
using Melnotro.Designer.SystemDesign.LogicalObjects.Interfaces;
using Rt_SystemDesign;

namespace Melnotro.Designer.SystemDesign.LogicalObjects.Editing.ConnectionEditing
{
    internal class PhysicalConnectionEditor : BaseLogicalObjectEditor
    {
        /// <summary>
        /// Removals made so far by this editor instance. GetPhysicalConnectionCheckRemoved and
        /// GetUnremovedConnectionPins consult these sets instead of relying on the connection's own
        /// pin list.
        /// </summary>
        private readonly HashSet<PhysicalConnection> removedConnections = new HashSet<PhysicalConnection>();
        private readonly HashSet<Pin> removedPins = new HashSet<Pin>();

        private NetEditor netEditor;
        /// <summary>
        /// The three helper editors are created on first use and are given this editor's property
        /// command service and AddCommand as their command output.
        /// </summary>
        private NetEditor NetEditor => netEditor ?? (netEditor = new NetEditor(PropertyCommandService, AddCommand));

        private EntryEditor entryEditor;
        private EntryEditor EntryEditor => entryEditor ?? (entryEditor = new EntryEditor(PropertyCommandService, AddCommand));

        private PinEditor pinEditor;
        private PinEditor PinEditor => pinEditor ?? (pinEditor = new PinEditor(PropertyCommandService, AddCommand));

        internal PhysicalConnectionEditor(Melnotro.Infrastructure.Commands.Interfaces.IPropertyCommandService propertyCommandService, Action<Melnotro.Infrastructure.Commands.Interfaces.ICommand> commandOutputer = null) : base(propertyCommandService, commandOutputer)
        { }

        /// <summary>
        /// Only an EntriesConnection is supported as a container of physical connections; any other
        /// owner throws NotImplementedException.
        /// </summary>
        private static string GetPhysicalConnectionsPropertyName(BaseLogicalObject container)
        {
            if (container is EntriesConnection)
                return "PhysicalConnections";

            throw new NotImplementedException();
        }

        internal PhysicalConnection CreateConnection(
            EntriesConnection entriesConnection,
            LogicalConnection logicalConnection,
            LogicalDocument document,
            params Pin[] pins)
        {
            // The connection type comes from the logical connection, and the new object's id comes
            // from the given document's generator.
            var connection = PhysicalConnectionFactory.CreateConnection(logicalConnection.ConnectionType, document.GenObjectId);

            // The pins are put on the new connection's net directly, before AddItem adds the
            // connection to the entries connection. With no pins passed, the connection is created
            // empty.
            connection.Net.AddPins(pins);

            AddItem(entriesConnection, connection, GetPhysicalConnectionsPropertyName(entriesConnection));

            return connection;
        }

        private void RemoveConnection(PhysicalConnection connection)
        {
            // A connection already removed by this editor is skipped, so removing it twice in one
            // sequence adds only one command.
            if (removedConnections.Contains(connection))
                return;

            // The owner must be a container of physical connections, otherwise the cast throws.
            var container = (IContainer<PhysicalConnection>)connection.Owner;
            RemoveItem(container, connection, GetPhysicalConnectionsPropertyName(connection.Owner));

            removedConnections.Add(connection);
        }

        internal void AddPin(Pin pin, PhysicalConnection connection)
        {
            NetEditor.AddPin(pin, connection.Net);
        }

        private PhysicalConnection GetPhysicalConnectionCheckRemoved(Pin pin, EntriesConnection entriesConnection)
        {
            // A pin that this editor has already detached counts as unconnected, even if the model
            // still links it to a connection.
            if (removedPins.Contains(pin))
                return null;

            var physicalConnection = pin.GetPhysicalConnection(entriesConnection);

            return physicalConnection != null && !removedConnections.Contains(physicalConnection)
                ? physicalConnection
                : null;
        }

        private IEnumerable<Pin> GetUnremovedConnectionPins(PhysicalConnection connection)
        {
            return connection.Pins.Where(p => !removedPins.Contains(p));
        }

        private IEnumerable<Pin> GetOtherUnremovedConnectionPins(PhysicalConnection connection, Pin pin)
        {
            return GetUnremovedConnectionPins(connection).Where(p => p != pin);
        }

        internal void RemovePin(Pin pin, PhysicalConnection connection)
        {
            if (removedPins.Contains(pin))
                return;

            // A pin on a Wire, or one that still has unremoved company, leaves the net by itself.
            // The last remaining pin of any other connection removes the whole connection.
            // Example: a non-wire connection holds A and B; RemovePin(A) only edits the net, and
            // RemovePin(B) then finds A already in removedPins and removes the connection.
            if (connection is Wire || GetOtherUnremovedConnectionPins(connection, pin).Any())
                NetEditor.RemovePin(pin, connection.Net);
            else
                RemoveConnection(connection);

            // The pin is recorded in both branches, so a later call for it returns early.
            removedPins.Add(pin);
        }

        internal void SetNetPin(PinPair net, Pin pin, int index, EntriesConnection entriesConnection)
        {
            // Pins under a harness connection keep their current physical connection. In every
            // other case, including a null entries connection, the pin is first unplugged.
            if (!(entriesConnection?.Owner is HarnessConnection))
                UnplugPinIfConnected(pin, entriesConnection);

            NetEditor.SetNetPin(net, pin, index);
        }

        internal void UnplugPinIfConnected(Pin pin, EntriesConnection entriesConnection)
        {
            var physicalConnection = GetPhysicalConnectionCheckRemoved(pin, entriesConnection);

            if (physicalConnection == null)
                return;

            RemovePin(pin, physicalConnection);
        }

        private void RemoveMatedPinIfExist(Pin pin)
        {
            // The pin passed in stays where it is; only its partner on the same physical
            // connection is detached.
            var entriesConnection = pin.GetEntriesConnection();

            if (entriesConnection == null)
                return;

            var physicalConnection = GetPhysicalConnectionCheckRemoved(pin, entriesConnection);
            var matedPin = physicalConnection?.GetMatedPin(pin);

            if (matedPin == null)
                return;

            RemovePin(matedPin, physicalConnection);
        }

        internal void MatePinsTryToUseExistingConnections(Pin pin1, Pin pin2,
            bool allowUnassignedPin2Entry = false, LogicalDocument document = null)
        {
            // Both lookups use pin1's entries connection, so pin2 is only found in a connection
            // owned by that same entries connection.
            var entry1 = pin1.GetEntry();
            var entriesConnection1 = entry1.EntriesConnection;

            var physicalConnection1 = GetPhysicalConnectionCheckRemoved(pin1, entriesConnection1);
            var physicalConnection2 = GetPhysicalConnectionCheckRemoved(pin2, entriesConnection1);

            // If pin1 already has a connection, pin2 leaves its own connection and joins pin1's,
            // taking that net's name. Otherwise pin1 joins pin2's connection. Only if neither has
            // one is a new connection created.
            if (physicalConnection1 != null)
            {
                if (physicalConnection2 != null)
                    RemovePin(pin2, physicalConnection2);

                AddPin(pin2, physicalConnection1);

                PinEditor.SetExternalNetName(pin2, physicalConnection1.Net.Name, document);
            }
            else if (physicalConnection2 != null)
            {
                AddPin(pin1, physicalConnection2);

                PinEditor.SetExternalNetName(pin1, physicalConnection2.Net.Name, document);
            }
            else
            {
                var fromPhysicalConnection = entriesConnection1.Connection;

                // With no document, the new connection uses the logical connection's own document
                // and gets no net name or source id. With a document, MatePinsByCreatingConnection
                // also copies those values.
                if (document == null)
                    CreateConnection(entriesConnection1, fromPhysicalConnection, fromPhysicalConnection.Document, pin1, pin2);
                else
                    MatePinsByCreatingConnection(entriesConnection1, fromPhysicalConnection, document, pin1, pin2);
            }
        }

        private OrderMethod PinMappingTypeToOrderMethod(PinMappingType pinMappingType)
        {
            switch (pinMappingType)
            {
                case PinMappingType.MapByPinOrder:
                    return OrderMethod.Direct;

                case PinMappingType.MapByOppositePinOrders:
                    return OrderMethod.Reverse;

                case PinMappingType.MapByPairs:
                    return OrderMethod.OddEvenSwap;

                default:
                    throw new NotImplementedException($"{pinMappingType}");
            }
        }

        private void MatePins(IEnumerable<Pin> pins1, IEnumerable<Pin> pins2, PinMappingType mappingType,
            Action<Pin, Pin> mateMethod)
        {
            if (pins1 == null || pins2 == null)
                return;

            // Both sides are sorted with the same pin comparer. Only the second side's order
            // depends on the mapping type, so the first side always keeps direct order.
            var sorter = new ObjectSorter<Pin>(PinComparer.Default);
            var sortedPins1 = sorter.Sort(pins1, OrderMethod.Direct).ToArray();
            var sortedPins2 = sorter.Sort(pins2, PinMappingTypeToOrderMethod(mappingType)).ToArray();

            // Pairs are taken by index up to the shorter list. Example: 3 pins against 5 pins
            // gives 3 calls, and the last 2 sorted pins of the second side stay unmated.
            var count = Math.Min(sortedPins1.Length, sortedPins2.Length);

            for (var i = 0; i < count; i++)
                mateMethod(sortedPins1[i], sortedPins2[i]);
        }

        private void MatePinsTryToUseExistingConnections(IEnumerable<Pin> pins1, IEnumerable<Pin> pins2, PinMappingType mappingType,
            bool allowUnassignedPin2Entry = false, LogicalDocument document = null)
        {
            void MateMethod(Pin pin1, Pin pin2) => MatePinsTryToUseExistingConnections(pin1, pin2, allowUnassignedPin2Entry, document);

            MatePins(pins1, pins2, mappingType, MateMethod);
        }

        private void MatePinsByCreatingConnection(
            EntriesConnection entriesConnection,
            LogicalConnection logicalConnection,
            LogicalDocument document,
            Pin pin1,
            Pin pin2)
        {
            CreateConnection(entriesConnection, logicalConnection, document, pin1, pin2);

            // The source id comes from the pin that has a parent block object, or from pin2 when
            // neither has one. The pin without a block also takes the other pin's external net
            // name. When both pins have a block, only the connection is created.
            if (pin1.TryToGetParentBlockObject() == null && pin2.TryToGetParentBlockObject() == null)
            {
                var sourceId = pin2.GetSourceId();
                PinEditor.SetSystemDesignCompoundConnectionSourceId(pin1, sourceId, document);
                PinEditor.SetSystemDesignCompoundConnectionSourceId(pin2, sourceId, document);
            }
            else if (pin1.TryToGetParentBlockObject() == null)
            {
                PinEditor.SetExternalNetName(pin1, pin2.ExternalNetName, document);
                var sourceId = pin2.GetSourceId();
                PinEditor.SetSystemDesignCompoundConnectionSourceId(pin1, sourceId, document);
                PinEditor.SetSystemDesignCompoundConnectionSourceId(pin2, sourceId, document);
            }
            else if (pin2.TryToGetParentBlockObject() == null)
            {
                PinEditor.SetExternalNetName(pin2, pin1.ExternalNetName, document);
                var sourceId = pin1.GetSourceId();
                PinEditor.SetSystemDesignCompoundConnectionSourceId(pin1, sourceId, document);
                PinEditor.SetSystemDesignCompoundConnectionSourceId(pin2, sourceId, document);
            }
        }

        /// <summary>
        /// Важно синхронизировать запуск этого метода: нельзя объединять несколько вызовов для одного entry,
        /// так как на следующем вызове получим mated entries, для которых нет таких же соединений в другом документе.
        /// </summary>
        internal bool MatePinsWithMatedEntry(BaseEntry entry, IEnumerable<Pin> entryPins, LogicalDocument document)
        {
            // Returns false and changes nothing when the entry has no mated entry. Otherwise the
            // mated entry's pins are paired with entryPins by pin order, and the given document
            // lets new connections carry net names and source ids.
            var fromEntry = entry.MatedEntry;

            if (fromEntry == null)
                return false;

            var fromPhysicalConnection = entry.EntriesConnection.Connection;

            MatePinsTryToUseExistingConnections(fromEntry.GetPins(), entryPins, PinMappingType.MapByPinOrder, allowUnassignedPin2Entry: true, document);

            return true;
        }

        internal void MatePins(IEnumerable<Pin> pins1, IEnumerable<Pin> pins2, EntriesConnection entriesConnection,
            LogicalConnection logicalConnection, LogicalDocument document)
        {
            // Unlike the other overload, every pair gets a new connection, even if one of its pins
            // already has a connection.
            void MateMethod(Pin pin1, Pin pin2) => MatePinsByCreatingConnection(entriesConnection, logicalConnection, document, pin1, pin2);

            MatePins(pins1, pins2, PinMappingType.MapByPinOrder, MateMethod);
        }

        internal void SwapMatedPins(Pin pin1, Pin pin2)
        {
            // Both pins are looked up in pin1's entries connection.
            var entriesConnection = pin1.GetEntry().EntriesConnection;

            var connection1 = GetPhysicalConnectionCheckRemoved(pin1, entriesConnection);
            var connection2 = GetPhysicalConnectionCheckRemoved(pin2, entriesConnection);

            var matedPin1 = connection1?.GetMatedPin(pin1);
            var matedPin2 = connection2?.GetMatedPin(pin2);

            // The partners are detached before any re-mating. Example: C1 = {pin1, X} and C2 =
            // {pin2, Y}. Removing X and Y leaves pin1 and pin2 in their connections. Mating pin2
            // with X then adds X to C2, and mating pin1 with Y adds Y to C1.
            if (matedPin1 != null)
                RemovePin(matedPin1, connection1);

            if (matedPin2 != null)
                RemovePin(matedPin2, connection2);

            // Each side's old partner is re-mated to the opposite pin, which swaps the partners.
            // If only one side had a partner, it is detached and moves to the other pin.
            if (matedPin1 != null)
                MatePinsTryToUseExistingConnections(pin2, matedPin1);

            if (matedPin2 != null)
                MatePinsTryToUseExistingConnections(pin1, matedPin2);
        }

        internal void SwapPins(Pin pin1, Pin pin2)
        {
            var entriesConnection = pin1.GetEntry().EntriesConnection;

            var connection1 = GetPhysicalConnectionCheckRemoved(pin1, entriesConnection);
            var connection2 = GetPhysicalConnectionCheckRemoved(pin2, entriesConnection);

            // Both removals run before both additions. Each pin ends up in the other's former
            // connection: pin1 in C1 and pin2 in C2 become pin2 in C1 and pin1 in C2.
            if (connection1 != null)
                RemovePin(pin1, connection1);

            if (connection2 != null)
                RemovePin(pin2, connection2);

            if (connection1 != null)
                AddPin(pin2, connection1);

            if (connection2 != null)
                AddPin(pin1, connection2);
        }

        public static Melnotro.Infrastructure.Commands.Interfaces.ICommand GetMatePinsCommand(
            Melnotro.Infrastructure.Commands.Interfaces.IPropertyCommandService propertyCommandService,
            Pin pin1,
            Pin pin2,
            bool tryToMateOldMatedPins)
        {
            // Returns null when pin1's current partner already is pin2. This also covers pin1
            // having no partner while pin2 is null. A null pin2 with an existing partner only
            // unmates pin1.
            var connection = pin1.GetPhysicalConnection();
            var oldMatedPin = connection?.GetMatedPin(pin1);

            if (oldMatedPin == pin2)
                return null;

            var editor = new PhysicalConnectionEditor(propertyCommandService);

            if (oldMatedPin != null)
                editor.RemovePin(oldMatedPin, connection);

            if (pin2 != null)
            {
                var connection2 = pin2.GetPhysicalConnection();
                var oldMatedPin2 = connection2?.GetMatedPin(pin2);

                // pin2 leaves its old connection before mating. pin1 keeps its own connection,
                // minus the old partner, so pin2 normally joins it.
                if (connection2 != null)
                    editor.RemovePin(pin2, connection2);

                editor.MatePinsTryToUseExistingConnections(pin1, pin2);

                // The two displaced partners are mated to each other only when both exist and the
                // caller asks for it. oldMatedPin, already detached, then joins the connection
                // that still holds oldMatedPin2.
                if (tryToMateOldMatedPins && oldMatedPin2 != null && oldMatedPin != null)
                    editor.MatePinsTryToUseExistingConnections(oldMatedPin2, oldMatedPin);
            }

            return editor.GetMultiCommand();
        }

        public static Melnotro.Infrastructure.Commands.Interfaces.ICommand GetMatePinsCommand(
            Melnotro.Infrastructure.Commands.Interfaces.IPropertyCommandService propertyCommandService,
            IEnumerable<Pin> fromPinsCollection,
            IEnumerable<Pin> toPinsCollection,
            PinMappingType mappingType)
        {
            // Null entries are dropped first. The remaining from pins must all belong to exactly
            // one entry, otherwise Single throws. For the to side, only the first distinct entry
            // is used, and an empty list throws.
            var fromPins = fromPinsCollection.Where(x => x != null).ToArray();
            var toPins = toPinsCollection.Where(x => x != null).ToArray();

            var fromEntry = fromPins.Select(pin => pin.GetEntry()).Distinct().Single();
            var toEntry = toPins.Select(pin => pin.GetEntry()).Distinct().ToArray()[0];

            var editor = new PhysicalConnectionEditor(propertyCommandService);

            // Existing partners of the from pins are detached before anything is rearranged.
            fromPins.Foreach(editor.RemoveMatedPinIfExist);

            foreach (Pin pin2 in toPins)
            {
                var entriesConnection = pin2.GetEntriesConnection();

                if (entriesConnection == null)
                    continue;

                var connection2 = editor.GetPhysicalConnectionCheckRemoved(pin2, entriesConnection);

                // A to pin is detached from its connection only when that connection lists more
                // than one pin. This count includes pins already removed by this editor.
                if (connection2 != null && connection2.Pins.Count() > 1)
                    editor.RemovePin(pin2, connection2);
            }

            var fromEntryMated = fromEntry.MatedEntry;

            // When the to pins are not on the from entry's mated entry, they move onto it, and the
            // from pins' current partners move to toEntry. The designators of both entries are
            // then regenerated.
            if (fromEntryMated != toEntry)
            {
                toPins.Foreach(pin => editor.EntryEditor.SetPinEntry(pin, fromEntryMated));

                fromPins.Select(pin => pin.GetMatedPin()).Where(matedPin => matedPin != null)
                    .Foreach(pin => editor.EntryEditor.SetPinEntry(pin, toEntry));

                editor.AddCommand(SystemDesign.Commands.LogicalCommands.GenEntryDesignatorCommand.Create(fromEntryMated));
                editor.AddCommand(SystemDesign.Commands.LogicalCommands.GenEntryDesignatorCommand.Create(toEntry));
            }

            // No document is passed, so any new connections get no net names or source ids.
            editor.MatePinsTryToUseExistingConnections(fromPins, toPins, mappingType);

            return editor.GetMultiCommand();
        }

        public static Melnotro.Infrastructure.Commands.Interfaces.ICommand GetRemoveMatedPinsCommand(
            Melnotro.Infrastructure.Commands.Interfaces.IPropertyCommandService propertyCommandService,
            IEnumerable<Pin> pins)
        {
            var editor = new PhysicalConnectionEditor(propertyCommandService);

            // Each pin keeps its own connection; only its partner is detached.
            pins.Foreach(editor.RemoveMatedPinIfExist);

            return editor.GetMultiCommand();
        }

        public static Melnotro.Infrastructure.Commands.Interfaces.ICommand GetCreateConnectionCommand(
            Melnotro.Infrastructure.Commands.Interfaces.IPropertyCommandService propertyCommandService, LogicalConnection logicalConnection)
        {
            // The logical connection must hold exactly one entries connection, otherwise Single
            // throws. The created physical connection has no pins.
            var entriesConnection = ((IContainer<EntriesConnection>)logicalConnection).Items.Single();
            var editor = new PhysicalConnectionEditor(propertyCommandService);

            editor.CreateConnection(entriesConnection, logicalConnection, logicalConnection.Document);

            return editor.GetMultiCommand();
        }

        public static Melnotro.Infrastructure.Commands.Interfaces.ICommand GetRemoveConnectionCommand(
            Melnotro.Infrastructure.Commands.Interfaces.IPropertyCommandService propertyCommandService, PhysicalConnection physicalConnection)
        {
            var editor = new PhysicalConnectionEditor(propertyCommandService);

            // The whole connection is removed, whatever pins it still has.
            editor.RemoveConnection(physicalConnection);

            return editor.GetMultiCommand();
        }
    }
}
