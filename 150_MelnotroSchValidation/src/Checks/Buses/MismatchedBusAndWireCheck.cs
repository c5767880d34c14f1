/*
 * Reports a mismatch between the kind of a connection link and the items on it: a bus-style label
 * or pin signal on a net link, or a plain one on a bus link. Visit walks the active net labels and
 * connected pins of each bus or net link in the current schematic. Check compares each item's
 * signals with the link type. Every report takes its suppression from the link's NoErc markers,
 * not from the item.
 */
using JetBrains.Annotations;
using Melnotro.Sch.Base.ObjectPooling;
using Melnotro.Sch.Compilation.Compiled.Connections;
using Melnotro.Sch.Compilation.Extensions;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.Extensions;
using Melnotro.Sch.Core.Model;
using Melnotro.Sch.Core.Model.ErrorInfo;
using Melnotro.Sch.Layer2Base.Design.Interfaces;
using Melnotro.Sch.SignalCreator.Model;
using Melnotro.Sch.SignalCreator.Model.ElectronicsSystemDesign;
using Melnotro.Sch.SignalCreator.Utils;
using Melnotro.Sch.Validation.CheckEngine;
using Melnotro.Sch.Validation.Violations.Buses;

namespace Melnotro.Sch.Validation.Checks.Buses
{
    public class MismatchedBusAndWireCheck : SchematicViolationCheck
    {
        public MismatchedBusAndWireCheck() : base([TErrorKind.MismatchedBusWire]) { }

        public override void Visit([NotNull] ConnectionLink connectionLink)
        {
            var connectionsType = connectionLink.GetConnectionsType();
            // Links of any other connection type are left alone.
            if (connectionsType is not (ConnectionType.eBus or ConnectionType.eNet))
            {
                return;
            }

            // The scope is passed to both lookups below and is disposed when Visit returns, after
            // both loops finish.
            using var scope = new PooledObjectsReturnScope();
            foreach (var netLabel in connectionLink.GetNetLabelsActive(Schematic, withoutRepetition: true, scope))
            {
                Check(netLabel.Signals.Value, netLabel, connectionsType, connectionLink);
            }

            foreach (var connectedPin in connectionLink.GetConnectedPinsActive(Schematic, scope))
            {
                // Sheet and harness entries are reported as themselves. Other pins count only when
                // owned by a cross-sheet connector, port or power object, and then the owner is
                // reported; pins of other owners are skipped.
                if (connectedPin is SheetEntry or HarnessEntry)
                    Check(connectedPin.Signals.Value, connectedPin, connectionsType, connectionLink);
                else
                {
                    var ownerObject = connectedPin.OwnerObject;
                    if (ownerObject is CrossSheetConnector or Port or PowerObject)
                        Check(connectedPin.Signals.Value, connectedPin.OwnerObject, connectionsType, connectionLink);
                }
            }
        }

        private void Check<T>(BusSignals busSignals, T coreObject, ConnectionType connectionsType, ConnectionLink connectionLink)
            where T : CoreObject,
            IConnectionItem
        {
            // Example: bus-style signals on an eNet link, or non-bus signals on an eBus link, each
            // add one violation; matching pairs add none.
            if (busSignals.IsBusSignalsLabel())
            {
                if (connectionsType == ConnectionType.eNet)
                {
                    AddViolation(
                        new MismatchedBusAndWire<T>(TErrorKind.MismatchedBusWire, coreObject, connectionsType),
                        Suppression.GetNoErcsCollectiveInfo(connectionLink));
                }
            }
            else if (connectionsType == ConnectionType.eBus)
            {
                AddViolation(
                    new MismatchedBusAndWire<T>(TErrorKind.MismatchedBusWire, coreObject, connectionsType),
                    Suppression.GetNoErcsCollectiveInfo(connectionLink));
            }
        }
    }
}
