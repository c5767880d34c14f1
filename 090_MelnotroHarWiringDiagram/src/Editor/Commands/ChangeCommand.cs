/*
 * Editing commands for a harness wiring diagram that link, unlink and remove model objects through
 * a ModelEditHandler. Each command stores only ids and resolves them with GetObject when executed,
 * so an id that is missing or of another type makes the command skip its own step. Connect
 * commands update the wire first and then the other object. Delete commands first run the matching
 * disconnect command, so links are removed on both ends, and then hand over to the base delete.
 * Disconnect commands drop either one named wire or, when the wire id is Layer2Id.Empty, every
 * wire the object reports, and run a wire-side DisconnectHarnessWireCommand built with the
 * object's id for each.
 */
using Melnotro.Har.Base.Editor;
using Melnotro.Har.Base.Editor.Commands;
using Melnotro.Har.WiringDiagram.Design;
using Melnotro.Sch.Layer2Base.Design;

namespace Melnotro.Har.WiringDiagram.Editor.Commands
{
    /// <summary>
    /// Records a link between a harness wire and a wire break on both objects, passing the same
    /// processed-connection flag to each side.
    /// </summary>
    public class ConnectHarnessWireAndHarnessWireBreakCommand : ConnectObjectsCommand
    {
        private Layer2Id WireId { get; }
        private Layer2Id WireBreakId { get; }
        /// <summary>
        /// Passed through unchanged to ConnectWireBreak and ConnectWire; the command itself never
        /// branches on it.
        /// </summary>
        private bool IsProcessedConnection { get; }

        #region public

        public ConnectHarnessWireAndHarnessWireBreakCommand(
            Layer2Id wireId,
            Layer2Id wireBreakId,
            bool isProcessedConnection)
        {
            WireId = wireId;
            WireBreakId = wireBreakId;
            IsProcessedConnection = isProcessedConnection;
        }

        public override void Execute(ModelEditHandler modelEditHandler)
        {
            // If either id is missing or resolves to another type, the command returns before
            // touching either object, so nothing is linked on either side.
            if (modelEditHandler.GetObject(WireId) is not HarnessWire wire)
            {
                return;
            }

            if (modelEditHandler.GetObject(WireBreakId) is not HarnessWireBreak wireBreak)
            {
                return;
            }

            // The break's own location and the handler's proximity delta are handed to the wire,
            // which returns whether it accepted the link.
            Sch.Base.Geometry.Point location = wireBreak.Location;

            // Read from the handler at execution time rather than stored in the command, so the
            // value in effect when Execute runs is the one used.
            int proximityDelta = modelEditHandler.GetProximityDelta();

            // The break records the wire only when ConnectWireBreak returns true, so the break
            // never lists a wire that refused the connection.
            if (wire.ConnectWireBreak(WireBreakId, location, proximityDelta, IsProcessedConnection))
            {
                wireBreak.ConnectWire(WireId, IsProcessedConnection);
            }
        }

        #endregion public
    }

    /// <summary>
    /// Label counterpart of the wire-break connect command, with no location, proximity delta or
    /// success check.
    /// </summary>
    public class ConnectHarnessWireAndHarnessWireLabelCommand : ConnectObjectsCommand
    {
        private Layer2Id WireId { get; }
        private Layer2Id WireLabelId { get; }
        private bool IsProcessedConnection { get; }

        #region public

        public ConnectHarnessWireAndHarnessWireLabelCommand(
            Layer2Id wireId,
            Layer2Id wireLabelId,
            bool isProcessedConnection)
        {
            WireId = wireId;
            WireLabelId = wireLabelId;
            IsProcessedConnection = isProcessedConnection;
        }

        public override void Execute(ModelEditHandler modelEditHandler)
        {
            if (modelEditHandler.GetObject(WireId) is not HarnessWire wire)
            {
                return;
            }

            if (modelEditHandler.GetObject(WireLabelId) is not HarnessWireLabel wireLabel)
            {
                return;
            }

            // Once both objects resolve, both sides are updated unconditionally, wire first and
            // label second, so a label is always recorded on the wire even if it was linked
            // before.
            wire.ConnectWireLabel(WireLabelId, IsProcessedConnection);
            wireLabel.ConnectWire(WireId, IsProcessedConnection);
        }

        #endregion public
    }

    /// <summary>
    /// Removes a cable after unlinking every wire attached to it; the remaining delete commands
    /// below follow the same pattern for their own types.
    /// </summary>
    public class DeleteHarnessCableCommand : DeleteObjectCommand
    {
        #region public

        public DeleteHarnessCableCommand(Layer2Id cableId)
            : base(cableId) { }

        public override void Execute(ModelEditHandler modelEditHandler)
        {
            // The disconnect runs only when the id resolves to a cable, but base.Execute runs in
            // every case, so an id of another type still reaches the generic delete.
            if (modelEditHandler.GetObject(PlaceableObjectId) is HarnessCable cable)
            {
                // The single-id constructor leaves WireId as Layer2Id.Empty, so every wire linked
                // to the cable is unlinked on both ends before the object is deleted.
                new DisconnectHarnessCableCommand(cable.Id).Execute(modelEditHandler);
            }

            base.Execute(modelEditHandler);
        }

        #endregion public
    }

    public class DeleteHarnessComponentCommand : DeleteObjectCommand
    {
        #region public

        public DeleteHarnessComponentCommand(Layer2Id componentId)
            : base(componentId) { }

        public override void Execute(ModelEditHandler modelEditHandler)
        {
            if (modelEditHandler.GetObject(PlaceableObjectId) is HarnessComponent component)
            {
                // Each pin is disconnected with the all-wires form, so every wire attached to any
                // pin of the component is unlinked before the component itself is deleted.
                foreach (HarnessPin pin in component.Pins)
                {
                    new DisconnectHarnessPinCommand(pin.Id).Execute(modelEditHandler);
                }
            }

            base.Execute(modelEditHandler);
        }

        #endregion public
    }

    /// <summary>
    /// Derives from the splice delete command, so base.Execute runs
    /// DeleteHarnessSpliceCommand.Execute, which disconnects the object again as a splice if it is
    /// a HarnessSplice and then runs the generic delete.
    /// </summary>
    public class DeleteHarnessInlineSpliceCommand : DeleteHarnessSpliceCommand
    {
        #region public

        public DeleteHarnessInlineSpliceCommand(Layer2Id inlineSpliceId)
            : base(inlineSpliceId) { }

        public override void Execute(ModelEditHandler modelEditHandler)
        {
            if (modelEditHandler.GetObject(PlaceableObjectId) is HarnessInlineSplice inlineSplice)
            {
                // Because this is the all-wires form, DisconnectHarnessInlineSpliceCommand also
                // calls its own base splice disconnect after unlinking the inline wires.
                new DisconnectHarnessInlineSpliceCommand(inlineSplice.Id).Execute(modelEditHandler);
            }

            base.Execute(modelEditHandler);
        }

        #endregion public
    }

    public class DeleteHarnessNoConnectCommand : DeleteObjectCommand
    {
        #region public

        public DeleteHarnessNoConnectCommand(Layer2Id noConnectId)
            : base(noConnectId) { }

        public override void Execute(ModelEditHandler modelEditHandler)
        {
            if (modelEditHandler.GetObject(PlaceableObjectId) is HarnessNoConnect noConnect)
            {
                new DisconnectHarnessNoConnectCommand(noConnect.Id).Execute(modelEditHandler);
            }

            base.Execute(modelEditHandler);
        }

        #endregion public
    }

    public class DeleteHarnessShieldCommand : DeleteObjectCommand
    {
        #region public

        public DeleteHarnessShieldCommand(Layer2Id shieldId)
            : base(shieldId) { }

        public override void Execute(ModelEditHandler modelEditHandler)
        {
            if (modelEditHandler.GetObject(PlaceableObjectId) is HarnessShield shield)
            {
                new DisconnectHarnessShieldCommand(shield.Id).Execute(modelEditHandler);
            }

            base.Execute(modelEditHandler);
        }

        #endregion public
    }

    /// <summary>
    /// Derives from the shield delete command, so base.Execute first runs the plain shield
    /// disconnect when the object is also a HarnessShield, and then the generic delete.
    /// </summary>
    public class DeleteHarnessShieldWithConnectionCommand : DeleteHarnessShieldCommand
    {
        #region public

        public DeleteHarnessShieldWithConnectionCommand(Layer2Id shieldWithConnectionId)
            : base(shieldWithConnectionId) { }

        public override void Execute(ModelEditHandler modelEditHandler)
        {
            if (modelEditHandler.GetObject(PlaceableObjectId) is HarnessShieldWithConnection shieldWithConnect)
            {
                // The all-wires form of this disconnect drops the pin wires and then runs the
                // plain shield disconnect as well.
                new DisconnectHarnessShieldWithConnectionCommand(shieldWithConnect.Id).Execute(modelEditHandler);
            }

            base.Execute(modelEditHandler);
        }

        #endregion public
    }

    public class DeleteHarnessSpliceCommand : DeleteObjectCommand
    {
        #region public

        public DeleteHarnessSpliceCommand(Layer2Id spliceId)
            : base(spliceId) { }

        public override void Execute(ModelEditHandler modelEditHandler)
        {
            if (modelEditHandler.GetObject(PlaceableObjectId) is HarnessSplice splice)
            {
                new DisconnectHarnessSpliceCommand(splice.Id).Execute(modelEditHandler);
            }

            base.Execute(modelEditHandler);
        }

        #endregion public
    }

    public class DeleteHarnessTwistCommand : DeleteObjectCommand
    {
        #region public

        public DeleteHarnessTwistCommand(Layer2Id twistId)
            : base(twistId) { }

        public override void Execute(ModelEditHandler modelEditHandler)
        {
            if (modelEditHandler.GetObject(PlaceableObjectId) is HarnessTwist twist)
            {
                new DisconnectHarnessTwistCommand(twist.Id).Execute(modelEditHandler);
            }

            base.Execute(modelEditHandler);
        }

        #endregion public
    }

    public class DeleteHarnessWireBreakCommand : DeleteObjectCommand
    {
        #region public

        public DeleteHarnessWireBreakCommand(Layer2Id wireBreakId)
            : base(wireBreakId) { }

        public override void Execute(ModelEditHandler modelEditHandler)
        {
            if (modelEditHandler.GetObject(PlaceableObjectId) is HarnessWireBreak wireBreak)
            {
                new DisconnectHarnessWireBreakCommand(wireBreak.Id).Execute(modelEditHandler);
            }

            base.Execute(modelEditHandler);
        }

        #endregion public
    }

    public class DeleteHarnessWireCommand : DeleteObjectCommand
    {
        #region public

        public DeleteHarnessWireCommand(Layer2Id wireId)
            : base(wireId) { }

        public override void Execute(ModelEditHandler modelEditHandler)
        {
            if (modelEditHandler.GetObject(PlaceableObjectId) is HarnessWire wire)
            {
                new DisconnectHarnessWireCommand(wire.Id).Execute(modelEditHandler);
            }

            base.Execute(modelEditHandler);
        }

        #endregion public
    }

    public class DeleteHarnessWireLabelCommand : DeleteObjectCommand
    {
        #region public

        public DeleteHarnessWireLabelCommand(Layer2Id wireLabelId)
            : base(wireLabelId) { }

        public override void Execute(ModelEditHandler modelEditHandler)
        {
            if (modelEditHandler.GetObject(PlaceableObjectId) is HarnessWireLabel wireLabel)
            {
                new DisconnectHarnessWireLabelCommand(wireLabel.Id).Execute(modelEditHandler);
            }

            base.Execute(modelEditHandler);
        }

        #endregion public
    }

    /// <summary>
    /// Unlinks wires from a cable on the cable side, then mirrors each removal on the wire side.
    /// </summary>
    public class DisconnectHarnessCableCommand : DisconnectObjectCommand
    {
        /// <summary>
        /// Layer2Id.Empty selects the all-wires branch; any other value names the one wire to
        /// unlink.
        /// </summary>
        private Layer2Id WireId { get; }

        #region public

        /// <summary>
        /// The single-id form delegates with Layer2Id.Empty, so a command built this way
        /// disconnects every wire.
        /// </summary>
        public DisconnectHarnessCableCommand(Layer2Id cableId)
            : this(cableId, Layer2Id.Empty) { }

        public DisconnectHarnessCableCommand(Layer2Id cableId, Layer2Id wireId)
            : base(cableId)
        {
            WireId = wireId;
        }

        public override void Execute(ModelEditHandler modelEditHandler)
        {
            if (modelEditHandler.GetObject(CoreCanvasObjectId) is not HarnessCable cable)
            {
                return;
            }

            if (WireId != Layer2Id.Empty)
            {
                // The wire-side command runs only when DisconnectWire returns true, so a false
                // result leaves the wire itself untouched.
                if (cable.DisconnectWire(WireId))
                {
                    // The wire-side command is built from the wire id plus this cable's id,
                    // keeping the order used throughout: object side first, wire side second.
                    DisconnectHarnessWireCommand.CreateWithCableId(WireId, CoreCanvasObjectId)
                                                .Execute(modelEditHandler);
                }
            }
            else
            {
                // Each id yielded by DisconnectWires is mirrored on the wire side; if it yields
                // ids A and B, two wire-side commands run, one for A and then one for B, and an
                // empty result runs none.
                foreach (Layer2Id wireId in cable.DisconnectWires())
                {
                    DisconnectHarnessWireCommand.CreateWithCableId(wireId, CoreCanvasObjectId)
                                                .Execute(modelEditHandler);
                }
            }
        }

        #endregion public
    }

    /// <summary>
    /// Derives from the splice disconnect, which keeps its own private WireId; because this
    /// constructor calls base(inlineSpliceId), that base copy is Layer2Id.Empty.
    /// </summary>
    public class DisconnectHarnessInlineSpliceCommand : DisconnectHarnessSpliceCommand
    {
        private Layer2Id WireId { get; }

        #region public

        public DisconnectHarnessInlineSpliceCommand(Layer2Id inlineSpliceId)
            : this(inlineSpliceId, Layer2Id.Empty) { }

        public DisconnectHarnessInlineSpliceCommand(Layer2Id inlineSpliceId, Layer2Id wireId)
            : base(inlineSpliceId)
        {
            WireId = wireId;
        }

        public override void Execute(ModelEditHandler modelEditHandler)
        {
            if (modelEditHandler.GetObject(CoreCanvasObjectId) is not HarnessInlineSplice inlineSplice)
            {
                return;
            }

            if (WireId != Layer2Id.Empty)
            {
                // In the single-wire case only the inline-wire link is tried; the base splice
                // disconnect is never reached on this path.
                if (inlineSplice.DisconnectInlineWire(WireId))
                {
                    DisconnectHarnessWireCommand.CreateWithInlineSpliceId(WireId, CoreCanvasObjectId)
                                                .Execute(modelEditHandler);
                }
            }
            else
            {
                // DisconnectInlineWires supplies the inline wire ids; each one is detached on the
                // wire side with this inline splice's id as the other end.
                foreach (Layer2Id wireId in inlineSplice.DisconnectInlineWires())
                {
                    DisconnectHarnessWireCommand.CreateWithInlineSpliceId(wireId, CoreCanvasObjectId)
                                                .Execute(modelEditHandler);
                }

                // Only the all-wires branch calls base.Execute; since the base WireId is
                // Layer2Id.Empty, DisconnectHarnessSpliceCommand.Execute then runs its all-wires
                // loop over DisconnectWires if the object is also a HarnessSplice.
                base.Execute(modelEditHandler);
            }
        }

        #endregion public
    }

    /// <summary>
    /// Same single-or-all pattern for a no-connect object, using the no-connect factory on the wire
    /// side.
    /// </summary>
    public class DisconnectHarnessNoConnectCommand : DisconnectObjectCommand
    {
        private Layer2Id WireId { get; }

        #region public

        public DisconnectHarnessNoConnectCommand(Layer2Id noConnectId)
            : this(noConnectId, Layer2Id.Empty) { }

        public DisconnectHarnessNoConnectCommand(Layer2Id noConnectId, Layer2Id wireId)
            : base(noConnectId)
        {
            WireId = wireId;
        }

        public override void Execute(ModelEditHandler modelEditHandler)
        {
            if (modelEditHandler.GetObject(CoreCanvasObjectId) is not HarnessNoConnect noConnect)
            {
                return;
            }

            if (WireId != Layer2Id.Empty)
            {
                // A false result means no wire-side command is issued for this id.
                if (noConnect.DisconnectWire(WireId))
                {
                    DisconnectHarnessWireCommand.CreateWithNoConnectId(WireId, CoreCanvasObjectId)
                                                .Execute(modelEditHandler);
                }
            }
            else
            {
                foreach (Layer2Id wireId in noConnect.DisconnectWires())
                {
                    DisconnectHarnessWireCommand.CreateWithNoConnectId(wireId, CoreCanvasObjectId)
                                                .Execute(modelEditHandler);
                }
            }
        }

        #endregion public
    }

    /// <summary>
    /// Same single-or-all pattern for a pin; DeleteHarnessComponentCommand uses the all-wires form
    /// once per pin.
    /// </summary>
    public class DisconnectHarnessPinCommand : DisconnectObjectCommand
    {
        private Layer2Id WireId { get; }

        #region public

        public DisconnectHarnessPinCommand(Layer2Id pinId)
            : this(pinId, Layer2Id.Empty) { }

        public DisconnectHarnessPinCommand(Layer2Id pinId, Layer2Id wireId)
            : base(pinId)
        {
            WireId = wireId;
        }

        public override void Execute(ModelEditHandler modelEditHandler)
        {
            if (modelEditHandler.GetObject(CoreCanvasObjectId) is not HarnessPin pin)
            {
                return;
            }

            if (WireId != Layer2Id.Empty)
            {
                if (pin.DisconnectWire(WireId))
                {
                    // The pin id goes to CreateWithPinId as the other end, so the wire is told
                    // which pin it is being detached from.
                    DisconnectHarnessWireCommand.CreateWithPinId(WireId, CoreCanvasObjectId)
                                                .Execute(modelEditHandler);
                }
            }
            else
            {
                foreach (Layer2Id wireId in pin.DisconnectWires())
                {
                    DisconnectHarnessWireCommand.CreateWithPinId(wireId, CoreCanvasObjectId)
                                                .Execute(modelEditHandler);
                }
            }
        }

        #endregion public
    }

    /// <summary>
    /// Same single-or-all pattern for a shield; the shield-with-connection command reuses it as its
    /// base step.
    /// </summary>
    public class DisconnectHarnessShieldCommand : DisconnectObjectCommand
    {
        private Layer2Id WireId { get; }

        #region public

        public DisconnectHarnessShieldCommand(Layer2Id shieldId)
            : this(shieldId, Layer2Id.Empty) { }

        public DisconnectHarnessShieldCommand(Layer2Id shieldId, Layer2Id wireId)
            : base(shieldId)
        {
            WireId = wireId;
        }

        public override void Execute(ModelEditHandler modelEditHandler)
        {
            if (modelEditHandler.GetObject(CoreCanvasObjectId) is not HarnessShield shield)
            {
                return;
            }

            if (WireId != Layer2Id.Empty)
            {
                if (shield.DisconnectWire(WireId))
                {
                    DisconnectHarnessWireCommand.CreateWithShieldId(WireId, CoreCanvasObjectId)
                                                .Execute(modelEditHandler);
                }
            }
            else
            {
                foreach (Layer2Id wireId in shield.DisconnectWires())
                {
                    DisconnectHarnessWireCommand.CreateWithShieldId(wireId, CoreCanvasObjectId)
                                                .Execute(modelEditHandler);
                }
            }
        }

        #endregion public
    }

    /// <summary>
    /// Derives from the shield disconnect and keeps a separate private WireId; the base constructor
    /// is called with the shield id only, so the base copy is Layer2Id.Empty.
    /// </summary>
    public class DisconnectHarnessShieldWithConnectionCommand : DisconnectHarnessShieldCommand
    {
        private Layer2Id WireId { get; }

        #region public

        public DisconnectHarnessShieldWithConnectionCommand(Layer2Id shieldWithConnectionId)
            : this(shieldWithConnectionId, Layer2Id.Empty) { }

        public DisconnectHarnessShieldWithConnectionCommand(Layer2Id shieldWithConnectionId, Layer2Id wireId)
            : base(shieldWithConnectionId)
        {
            WireId = wireId;
        }

        public override void Execute(ModelEditHandler modelEditHandler)
        {
            if (modelEditHandler.GetObject(CoreCanvasObjectId) is not HarnessShieldWithConnection shieldWithConnection)
            {
                return;
            }

            if (WireId != Layer2Id.Empty)
            {
                // The single-wire case uses DisconnectPinWire only and does not call base.Execute,
                // so plain shield wires are left as they are.
                if (shieldWithConnection.DisconnectPinWire(WireId))
                {
                    DisconnectHarnessWireCommand.CreateWithShieldWithConnectionId(WireId, CoreCanvasObjectId)
                                                .Execute(modelEditHandler);
                }
            }
            else
            {
                // DisconnectPinWires supplies the pin-wire ids; each is mirrored through
                // CreateWithShieldWithConnectionId before the plain shield step runs.
                foreach (Layer2Id wireId in shieldWithConnection.DisconnectPinWires())
                {
                    DisconnectHarnessWireCommand.CreateWithShieldWithConnectionId(wireId, CoreCanvasObjectId)
                                                .Execute(modelEditHandler);
                }

                // With the base WireId Layer2Id.Empty, this runs DisconnectHarnessShieldCommand's
                // all-wires loop if the object is also a HarnessShield, so both pin wires and
                // shield wires end up disconnected.
                base.Execute(modelEditHandler);
            }
        }

        #endregion public
    }

    /// <summary>
    /// Single-or-all disconnect for a splice; the inline-splice command calls it as its base step
    /// with WireId set to Layer2Id.Empty.
    /// </summary>
    public class DisconnectHarnessSpliceCommand : DisconnectObjectCommand
    {
        private Layer2Id WireId { get; }

        #region public

        public DisconnectHarnessSpliceCommand(Layer2Id spliceId)
            : this(spliceId, Layer2Id.Empty) { }

        public DisconnectHarnessSpliceCommand(Layer2Id spliceId, Layer2Id wireId)
            : base(spliceId)
        {
            WireId = wireId;
        }

        public override void Execute(ModelEditHandler modelEditHandler)
        {
            if (modelEditHandler.GetObject(CoreCanvasObjectId) is not HarnessSplice splice)
            {
                return;
            }

            if (WireId != Layer2Id.Empty)
            {
                if (splice.DisconnectWire(WireId))
                {
                    // Mirrored on the wire side only when the splice reports the removal by
                    // returning true.
                    DisconnectHarnessWireCommand.CreateWithSpliceId(WireId, CoreCanvasObjectId)
                                                .Execute(modelEditHandler);
                }
            }
            else
            {
                foreach (Layer2Id wireId in splice.DisconnectWires())
                {
                    DisconnectHarnessWireCommand.CreateWithSpliceId(wireId, CoreCanvasObjectId)
                                                .Execute(modelEditHandler);
                }
            }
        }

        #endregion public
    }

    /// <summary>
    /// Same single-or-all pattern for a twist, using CreateWithTwistId for the wire side.
    /// </summary>
    public class DisconnectHarnessTwistCommand : DisconnectObjectCommand
    {
        private Layer2Id WireId { get; }

        #region public

        public DisconnectHarnessTwistCommand(Layer2Id twistId)
            : this(twistId, Layer2Id.Empty) { }

        public DisconnectHarnessTwistCommand(Layer2Id twistId, Layer2Id wireId)
            : base(twistId)
        {
            WireId = wireId;
        }

        public override void Execute(ModelEditHandler modelEditHandler)
        {
            if (modelEditHandler.GetObject(CoreCanvasObjectId) is not HarnessTwist twist)
            {
                return;
            }

            if (WireId != Layer2Id.Empty)
            {
                // As in the other commands, an id the twist rejects produces no wire-side command.
                if (twist.DisconnectWire(WireId))
                {
                    DisconnectHarnessWireCommand.CreateWithTwistId(WireId, CoreCanvasObjectId)
                                                .Execute(modelEditHandler);
                }
            }
            else
            {
                foreach (Layer2Id wireId in twist.DisconnectWires())
                {
                    DisconnectHarnessWireCommand.CreateWithTwistId(wireId, CoreCanvasObjectId)
                                                .Execute(modelEditHandler);
                }
            }
        }

        #endregion public
    }

    /// <summary>
    /// Same single-or-all pattern for a wire break, which is the reverse of
    /// ConnectHarnessWireAndHarnessWireBreakCommand.
    /// </summary>
    public class DisconnectHarnessWireBreakCommand : DisconnectObjectCommand
    {
        private Layer2Id WireId { get; }

        #region public

        public DisconnectHarnessWireBreakCommand(Layer2Id wireBreakId)
            : this(wireBreakId, Layer2Id.Empty) { }

        public DisconnectHarnessWireBreakCommand(Layer2Id wireBreakId, Layer2Id wireId)
            : base(wireBreakId)
        {
            WireId = wireId;
        }

        public override void Execute(ModelEditHandler modelEditHandler)
        {
            if (modelEditHandler.GetObject(CoreCanvasObjectId) is not HarnessWireBreak wireBreak)
            {
                return;
            }

            if (WireId != Layer2Id.Empty)
            {
                if (wireBreak.DisconnectWire(WireId))
                {
                    // The wire break's id is passed to CreateWithWireBreakId, so the wire drops
                    // its side of the link that the connect command recorded.
                    DisconnectHarnessWireCommand.CreateWithWireBreakId(WireId, CoreCanvasObjectId)
                                                .Execute(modelEditHandler);
                }
            }
            else
            {
                foreach (Layer2Id wireId in wireBreak.DisconnectWires())
                {
                    // Each id yielded by DisconnectWires is mirrored in turn; the break side is
                    // always changed before the matching wire side.
                    DisconnectHarnessWireCommand.CreateWithWireBreakId(wireId, CoreCanvasObjectId)
                                                .Execute(modelEditHandler);
                }
            }
        }

        #endregion public
    }
}
