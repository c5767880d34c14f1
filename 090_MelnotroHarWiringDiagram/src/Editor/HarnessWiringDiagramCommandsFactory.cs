/*
 * Provides the single wiring-diagram instance of the harness document commands factory. It fills
 * the base class with three tables of command creators. Delete and disconnect creators are keyed
 * by object type and take one id. Connect creators are keyed by a type pair whose first element is
 * always HarnessWire. They take the wire id, the target id and a processed-connection flag. The
 * shield, twist and cable creators discard that flag because their commands take only the two ids.
 * The delete table also has a PlaceableObject entry that builds a plain DeleteObjectCommand.
 */
using System;
using System.Collections.Generic;
using Melnotro.Har.Base.Design;
using Melnotro.Har.Base.Editor;
using Melnotro.Har.Base.Editor.Commands;
using Melnotro.Har.WiringDiagram.Design;
using Melnotro.Har.WiringDiagram.Editor.Commands;
using Melnotro.Sch.Layer2Base.Design;

namespace Melnotro.Har.WiringDiagram.Editor;

/// <summary>
/// Represents a base class for harness document commands factory implementations.
/// </summary>
public class HarnessWiringDiagramCommandsFactory : HarnessDocumentCommandsFactory
{
    /// <summary>
    /// Gets a singleton instance of <see cref="HarnessWiringDiagramCommandsFactory" />.
    /// </summary>
    public static HarnessWiringDiagramCommandsFactory Instance { get; } = new();

    /// <summary>
    /// The constructor is private, so Instance is the only object of this class, and the three
    /// dictionaries are built once when Instance is first initialized. To support a new object
    /// type, add an entry to each table where it applies. A pair missing from the connect table,
    /// such as a wire with a component, has no connect creator here, and a type missing from the
    /// disconnect table, such as HarnessComponent, has no disconnect creator.
    /// </summary>
    private HarnessWiringDiagramCommandsFactory()
        : base(
            deleteObjectCommandsCreators: new Dictionary<Type, Func<Layer2Id, DeleteObjectCommand>>
            {
                { typeof(HarnessComponent), componentId => new DeleteHarnessComponentCommand(componentId) },
                { typeof(HarnessWire), wireId => new DeleteHarnessWireCommand(wireId) },
                { typeof(HarnessSplice), spliceId => new DeleteHarnessSpliceCommand(spliceId) },
                { typeof(HarnessInlineSplice), inlineSpliceId => new DeleteHarnessInlineSpliceCommand(inlineSpliceId) },
                { typeof(HarnessWireLabel), wireLabelId => new DeleteHarnessWireLabelCommand(wireLabelId) },
                { typeof(HarnessShield), shieldId => new DeleteHarnessShieldCommand(shieldId) },
                { typeof(HarnessShieldWithConnection), shieldWithConnectionId => new DeleteHarnessShieldWithConnectionCommand(shieldWithConnectionId) },
                { typeof(HarnessTwist), twistId => new DeleteHarnessTwistCommand(twistId) },
                { typeof(HarnessNoConnect), noConnectId => new DeleteHarnessNoConnectCommand(noConnectId) },
                { typeof(HarnessCable), cableId => new DeleteHarnessCableCommand(cableId) },
                { typeof(HarnessWireBreak), wireBreakId => new DeleteHarnessWireBreakCommand(wireBreakId) },
                { typeof(PlaceableObject), placeableObjectId => new DeleteObjectCommand(placeableObjectId) },
            },
            connectObjectsCommandsCreators: new Dictionary
                <(Type, Type), Func<Layer2Id, Layer2Id, bool, ConnectObjectsCommand>>
            {
                {
                    (typeof(HarnessWire), typeof(HarnessSplice)),
                    (wireId, spliceId, isProcessedConnection) => new ConnectHarnessWireAndHarnessSpliceCommand(
                        wireId, spliceId, isProcessedConnection)
                },
                {
                    (typeof(HarnessWire), typeof(HarnessInlineSplice)),
                    (wireId, inlineSpliceId, isProcessedConnection) => new ConnectHarnessWireAndHarnessInlineSpliceCommand(
                        wireId, inlineSpliceId, isProcessedConnection)
                },
                {
                    (typeof(HarnessWire), typeof(HarnessPin)),
                    (wireId, pinId, isProcessedConnection) => new ConnectHarnessWireAndHarnessPinCommand(wireId,
                        pinId, isProcessedConnection)
                },
                {
                    (typeof(HarnessWire), typeof(HarnessWireLabel)),
                    (wireId, wireLabelId, isProcessedConnection) => new ConnectHarnessWireAndHarnessWireLabelCommand(
                        wireId, wireLabelId, isProcessedConnection)
                },
                {
                    (typeof(HarnessWire), typeof(HarnessShield)),
                    (wireId, shieldId, isProcessedConnection) => new ConnectHarnessWireAndHarnessShieldCommand(wireId, shieldId)
                },
                {
                    (typeof(HarnessWire), typeof(HarnessShieldWithConnection)),
                    (wireId, shieldWithConnectionId, isProcessedConnection) =>
                        new ConnectHarnessWireAndHarnessShieldWithConnectionCommand(wireId, shieldWithConnectionId, isProcessedConnection)
                },
                {
                    (typeof(HarnessWire), typeof(HarnessTwist)),
                    (wireId, twistId, _) => new ConnectHarnessWireAndHarnessTwistCommand(wireId, twistId)
                },
                {
                    (typeof(HarnessWire), typeof(HarnessNoConnect)),
                    (wireId, noConnectId, isProcessedConnection) => new ConnectHarnessWireAndHarnessNoConnectCommand(wireId, noConnectId, isProcessedConnection)
                },
                {
                    (typeof(HarnessWire), typeof(HarnessCable)),
                    (wireId, cableId, _) => new ConnectHarnessWireAndHarnessCableCommand(wireId, cableId)
                },
                {
                    (typeof(HarnessWire), typeof(HarnessWireBreak)),
                    (wireId, wireBreakId, isProcessedConnection) => new ConnectHarnessWireAndHarnessWireBreakCommand(wireId, wireBreakId, isProcessedConnection)
                }
            },
            disconnectObjectCommandsCreators: new Dictionary<Type, Func<Layer2Id, DisconnectObjectCommand>>
            {
                { typeof(HarnessWire), wireId => new DisconnectHarnessWireCommand(wireId) },
                { typeof(HarnessSplice), spliceId => new DisconnectHarnessSpliceCommand(spliceId) },
                { typeof(HarnessInlineSplice), inlineSpliceId => new DisconnectHarnessInlineSpliceCommand(inlineSpliceId) },
                { typeof(HarnessPin), pinId => new DisconnectHarnessPinCommand(pinId) },
                { typeof(HarnessWireLabel), wireLabelId => new DisconnectHarnessWireLabelCommand(wireLabelId) },
                { typeof(HarnessShield), shieldId => new DisconnectHarnessShieldCommand(shieldId) },
                { typeof(HarnessShieldWithConnection), shieldWithConnectionId =>new DisconnectHarnessShieldWithConnectionCommand(shieldWithConnectionId) },
                { typeof(HarnessTwist), twistId => new DisconnectHarnessTwistCommand(twistId) },
                { typeof(HarnessNoConnect), noConnectId => new DisconnectHarnessNoConnectCommand(noConnectId) },
                { typeof(HarnessCable), cableId => new DisconnectHarnessCableCommand(cableId) },
                { typeof(HarnessWireBreak), wireBreakId => new DisconnectHarnessWireBreakCommand(wireBreakId) },
            })
    {
    }
}
