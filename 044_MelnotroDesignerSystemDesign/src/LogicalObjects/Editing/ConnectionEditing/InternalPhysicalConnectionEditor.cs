/*
 * Edits the internal physical connections that join pins inside an entries connection; each
 * connection is backed by a Net of pins. Pins are added and removed through a NetEditor created on
 * first use and fed by this editor's AddCommand. A connection is removed outright instead of
 * losing its only remaining pin. The static builders each create a fresh editor, apply their steps
 * and return its GetMultiCommand, so the caller gets the whole edit as one command. The instance
 * methods instead act within an editor the caller already holds.
 */
using Melnotro.Designer.SystemDesign.LogicalObjects.Helpers;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Connections;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Entries;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.PhysicalConnections;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Components;
using Melnotro.Designer.SystemDesign.LogicalObjects.Interfaces;
using Melnotro.Infrastructure.Commands.Implementation;
using Melnotro.Infrastructure.Commands.Interfaces;
using System;
using System.Linq;

namespace Melnotro.Designer.SystemDesign.LogicalObjects.Editing.ConnectionEditing
{
    internal class InternalPhysicalConnectionEditor : BaseLogicalObjectEditor
    {
        #region Properties
        private NetEditor netEditor;
        #endregion

        #region Constructors
        internal InternalPhysicalConnectionEditor(IPropertyCommandService propertyCommandService, Action<ICommand> commandOutputer = null) :
            base(propertyCommandService, commandOutputer)
        {
        }
        #endregion

        #region Helpers
        /// <summary>
        /// Built on first use with AddCommand as its outputer, so net edits are routed through this
        /// editor.
        /// </summary>
        private NetEditor NetEditor
        {
            get
            {
                if (netEditor == null)
                {
                    netEditor = new NetEditor(PropertyCommandService, AddCommand);
                }

                return netEditor;
            }
        }
        #endregion

        #region Private helpers methods
        /// <summary>
        /// Only an EntriesConnection owner is supported; any other owner throws
        /// NotImplementedException.
        /// </summary>
        private static string GetPhysicalConnectionsPropertyName(BaseLogicalObject container)
        {
            if (container is EntriesConnection)
            {
                return nameof(EntriesConnection.PhysicalConnections);
            }
            throw new NotImplementedException();
        }
        #endregion

        #region Add/Remove 
        /// <summary>
        /// Removes whole connection.
        /// </summary>
        private void RemoveConnection(PhysicalConnection connection)
        {
            var logicalContainer = (IContainer<PhysicalConnection>)connection.Owner;
            RemoveItem(logicalContainer, connection, GetPhysicalConnectionsPropertyName(connection.Owner));
        }

        private void AddPin(Pin pin, PhysicalConnection connection)
        {
            NetEditor.AddPin(pin, connection.Net);
        }

        /// <summary>
        /// Removes and then adds on the same net with no pin-count check, so unlike RemovePin this
        /// never deletes the connection.
        /// </summary>
        internal void ReplaceInternalConnectionPin(Pin oldPin, Pin newPin, PhysicalConnection connection)
        {
            NetEditor.RemovePin(oldPin, connection.Net);
            NetEditor.AddPin(newPin, connection.Net);
        }

        /// <summary>
        /// Removes pin from connection.
        /// </summary>
        private void RemovePin(Pin pin, PhysicalConnection connection)
        {
            // A connection with two or more pins only loses this pin; with fewer, the whole
            // connection is removed instead. Example: for pins {A, B}, removing B sees a count of
            // 2, so only B leaves the net and A stays.
            if (connection.Pins.Count() > 1)
            {
                NetEditor.RemovePin(pin, connection.Net);
            }
            else
            {
                RemoveConnection(connection);
            }
        }
        #endregion

        #region Any
        internal void RemovePinFromAllConnections(Pin pin)
        {
            var entriesConnection = pin.TryToGetParentConnection();
            // A pin outside any entries connection has nothing to edit.
            if (entriesConnection == null)
            {
                return;
            }

            // Gathers every physical connection of every entry-to-entry link whose net holds the
            // pin. The array is built before any edit, so the loop runs over a fixed list.
            var relatedPhysicalConnections = entriesConnection.ConnectionEntriesConnections
                                                                    .SelectMany(ec => ec.PhysicalConnections)
                                                                    .Where(pc => pc.Net.Contains(pin, false))
                                                                    .ToArray();

            foreach (var pc in relatedPhysicalConnections)
            {
                RemovePin(pin, pc);
            }
        }

        internal void ReplacePinInAllConnections(Pin oldPin, Pin newPin)
        {
            var entriesConnection = oldPin.TryToGetParentConnection();
            if (entriesConnection == null)
            {
                return;
            }

            // Same search as RemovePinFromAllConnections, but each match has oldPin swapped for
            // newPin in place.
            var relatedPhysicalConnections = entriesConnection.ConnectionEntriesConnections
                                                                    .SelectMany(ec => ec.PhysicalConnections)
                                                                    .Where(pc => pc.Net.Contains(oldPin, false))
                                                                    .ToArray();

            foreach (var pc in relatedPhysicalConnections)
            {
                ReplaceInternalConnectionPin(oldPin, newPin, pc);
            }
        }
        #endregion

        #region Internal connections
        private void CreateInternalConnection(EntriesConnection entriesConnection, params Pin[] pins)
        {
            var connection = entriesConnection.Connection;
            var document = connection.Document;
            // The new connection takes the connection type of the entries connection's Connection
            // and the document's id generator. It receives all given pins at once and is then
            // added to the entries connection's PhysicalConnections.
            var physicalConnection = PhysicalConnectionFactory.CreateInternalConnection(connection.ConnectionType, document.GenObjectId);
            physicalConnection.Net.AddPins(pins);

            AddItem(entriesConnection, physicalConnection, GetPhysicalConnectionsPropertyName(entriesConnection));
        }
        #endregion

        #region Any
        internal static ICommand GetMatePinsCommand(IPropertyCommandService propertyCommandService, Pin pin1, Pin pin2,
                                                                EntriesConnection entriesConnection, PhysicalConnection connection, bool tryToMateOldMatedPins)
        {
            // Evaluated once, before any edit, and reused by every later branch.
            var pinsAreConnectedToHarness = pin1.AreConnectedToHarness(pin2);

            var oldMatedPin = connection?.GetMatedPin(pin1);
            // Returns null, not an empty command, when pin2 is already pin1's partner.
            if (oldMatedPin == pin2)
            {
                return null;
            }
            var editor = new InternalPhysicalConnectionEditor(propertyCommandService);
            // With connection {pin1, B}, the count is 2, so only B leaves. The connection survives
            // holding pin1 and is ready to take pin2 below.
            if (oldMatedPin != null)
            {
                editor.RemovePin(oldMatedPin, connection);
            }
            // A null pin2 only unmates pin1 from its old partner.
            if (pin2 != null)
            {
                PhysicalConnection newMatedPinConnection = null;
                Pin matedPinMatedPin = null;
                // For harness-connected pins, pin2's existing connection in entriesConnection is
                // left untouched.
                if (pinsAreConnectedToHarness == false)
                {
                    newMatedPinConnection = pin2.GetPhysicalConnection(entriesConnection);

                    matedPinMatedPin = newMatedPinConnection?.GetMatedPin(pin2);
                }

                if (newMatedPinConnection != null)
                {
                    editor.RemovePin(pin2, newMatedPinConnection);
                }
                if (connection == null)
                {
                    editor.CreateInternalConnection(entriesConnection, pin1, pin2);
                }
                else
                {
                    editor.AddPin(pin2, connection);
                }
                // Swap example: with A–B and C–D, mating A with C removes B from A's connection
                // and C from D's, adds C to A's connection, then adds B to D's connection, leaving
                // A–C and D–B.
                if (tryToMateOldMatedPins)
                {
                    if (pinsAreConnectedToHarness == false)
                    {
                        if (matedPinMatedPin != null && oldMatedPin != null)
                        {
                            if (newMatedPinConnection == null)
                            {
                                editor.CreateInternalConnection(entriesConnection, matedPinMatedPin, oldMatedPin);
                            }
                            else
                            {
                                editor.AddPin(oldMatedPin, newMatedPinConnection);
                            }
                        }
                    }
                }
            }
            return editor.GetMultiCommand();
        }

        internal static ICommand GetRemovePinFromConnectionCommand(IPropertyCommandService propertyCommandService, Pin pin,
                                                                    EntriesConnection entriesConnection)
        {
            // A pin with no connection in this entries connection leaves nothing to remove.
            var connection = pin.GetPhysicalConnection(entriesConnection);
            // A fresh editor with no outputer. RemovePin may delete the whole connection when pin
            // is its last pin.
            var editor = new InternalPhysicalConnectionEditor(propertyCommandService);
            if (connection != null)
            {
                editor.RemovePin(pin, connection);
            }
            return editor.GetMultiCommand();
        }
        #endregion
    }
}
