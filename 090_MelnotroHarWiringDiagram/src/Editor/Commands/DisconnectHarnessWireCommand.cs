/*
 * Disconnects a harness wire either from one chosen target or from everything, and mirrors each
 * removal on the target side. Each static factory builds a command with exactly one target id set,
 * and every other id stays Layer2Id.Empty. Execute looks up the wire and, when a target id is set,
 * asks the wire to drop that one link. Only if the wire reports that it did, it runs the matching
 * target-side disconnect command, passing the wire's id so the target drops its half too. With no
 * target id set, it takes the ids the wire returns for each of the ten kinds and runs the
 * target-side command for each one. DisconnectHarnessWireLabelCommand calls back into this class
 * in the same way.
 */
using System.Linq;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Har.WiringDiagram.Design;
using Melnotro.Har.Base.Editor;
using Melnotro.Har.Base.Editor.Commands;

namespace Melnotro.Har.WiringDiagram.Editor.Commands
{
    /// <summary>
    /// Disconnects an existing wire from all targets or a specific target.
    /// </summary>
    public class DisconnectHarnessWireCommand : DisconnectObjectCommand
    {
        #region Constructors
        /// <inheritdoc cref="DisconnectHarnessWireCommand"/>
        public DisconnectHarnessWireCommand(Layer2Id wireId) : base(wireId)
        {

        }
        #endregion

        #region Commands

        /// <inheritdoc cref="DisconnectHarnessWireCommand"/>
        public static DisconnectHarnessWireCommand CreateWithPinId(Layer2Id wireId, Layer2Id pinId)
        {
            // The object initializer runs after the base constructor has stored the wire id.
            // Because the target-id setters are private, these factories are the only way to aim
            // the command at a single target, and each one sets exactly one id.
            return new DisconnectHarnessWireCommand(wireId)
            {
                PinId = pinId
            };
        }
        /// <inheritdoc cref="DisconnectHarnessWireCommand"/>
        public static DisconnectHarnessWireCommand CreateWithSpliceId(Layer2Id wireId, Layer2Id spliceId)
        {
            return new DisconnectHarnessWireCommand(wireId)
            {
                SpliceId = spliceId
            };
        }
        /// <inheritdoc cref="DisconnectHarnessWireCommand"/>
        public static DisconnectHarnessWireCommand CreateWithInlineSpliceId(Layer2Id wireId, Layer2Id inlineSpliceId)
        {
            return new DisconnectHarnessWireCommand(wireId)
            {
                InlineSpliceId = inlineSpliceId
            };
        }

        /// <inheritdoc cref="DisconnectHarnessWireCommand"/>
        public static DisconnectHarnessWireCommand CreateWithWireLabelId(Layer2Id wireId, Layer2Id wireLabelId)
        {
            return new DisconnectHarnessWireCommand(wireId)
            {
                WireLabelId = wireLabelId
            };
        }

        /// <inheritdoc cref="DisconnectHarnessWireCommand"/>
        public static DisconnectHarnessWireCommand CreateWithShieldId(Layer2Id wireId, Layer2Id shieldId)
        {
            return new DisconnectHarnessWireCommand(wireId)
            {
                ShieldId = shieldId
            };
        }

        /// <inheritdoc cref="DisconnectHarnessWireCommand"/>
        public static DisconnectHarnessWireCommand CreateWithShieldWithConnectionId(Layer2Id wireId, Layer2Id shieldWithConnectionId)
        {
            return new DisconnectHarnessWireCommand(wireId)
            {
                ShieldWithConnectionId = shieldWithConnectionId
            };
        }

        /// <inheritdoc cref="DisconnectHarnessWireCommand"/>
        public static DisconnectHarnessWireCommand CreateWithTwistId(Layer2Id wireId, Layer2Id twistId)
        {
            return new DisconnectHarnessWireCommand(wireId)
            {
                TwistId = twistId
            };
        }

        /// <inheritdoc cref="DisconnectHarnessWireCommand"/>
        public static DisconnectHarnessWireCommand CreateWithNoConnectId(Layer2Id wireId, Layer2Id noConnectId)
        {
            return new DisconnectHarnessWireCommand(wireId)
            {
                NoConnectId = noConnectId
            };
        }

        /// <inheritdoc cref="DisconnectHarnessWireCommand"/>
        public static DisconnectHarnessWireCommand CreateWithCableId(Layer2Id wireId, Layer2Id cableId)
        {
            return new DisconnectHarnessWireCommand(wireId)
            {
                CableId = cableId
            };
        }


        /// <inheritdoc cref="DisconnectHarnessWireCommand"/>
        public static DisconnectHarnessWireCommand CreateWithWireBreakId(Layer2Id wireId, Layer2Id wireBreakId)
        {
            return new DisconnectHarnessWireCommand(wireId)
            {
                WireBreakId = wireBreakId
            };
        }

        #endregion

        #region components of targets to disconnect
        /// <summary>
        /// Target ids are Empty when unset. Execute tests them in the order declared here and acts
        /// on the first one that is not Empty. For example, a command built by CreateWithCableId
        /// passes the eight earlier checks before it reaches the cable branch.
        /// </summary>
        private Layer2Id PinId { get; set; } = Layer2Id.Empty;
        private Layer2Id SpliceId { get; set; } = Layer2Id.Empty;
        private Layer2Id InlineSpliceId { get; set; } = Layer2Id.Empty;
        private Layer2Id WireLabelId { get; set; } = Layer2Id.Empty;
        private Layer2Id ShieldId { get; set; } = Layer2Id.Empty;
        private Layer2Id ShieldWithConnectionId { get; set; } = Layer2Id.Empty;
        private Layer2Id TwistId { get; set; } = Layer2Id.Empty;
        private Layer2Id NoConnectId { get; set; } = Layer2Id.Empty;
        private Layer2Id CableId { get; set; } = Layer2Id.Empty;
        /// <summary>
        /// Id of the wireBreak.
        /// </summary>
        private Layer2Id WireBreakId { get; set; } = Layer2Id.Empty;
        #endregion
        #region Implementation of a Command
        /// <inheritdoc/>
        public override void Execute(ModelEditHandler modelEditHandler)
        {
            // If the id does not resolve to a HarnessWire, whether it is missing or of another
            // type, the command does nothing.
            var wire = modelEditHandler.GetObject(CoreCanvasObjectId) as HarnessWire;
            if (wire is null)
            {
                return;
            }
            // The wire-side call reports whether a link was removed, and the target-side command
            // runs only in that case. DisconnectHarnessWireLabelCommand calls back into this class
            // after its own unlink, so this guard is what lets that back-and-forth stop once one
            // side has nothing left to remove.
            if (PinId != Layer2Id.Empty)
            {
                if (wire.DisconnectPin(PinId))
                {
                    // CoreCanvasObjectId is the wire's own id here. It is passed so the pin-side
                    // command unlinks only this wire, the same way
                    // DisconnectHarnessWireLabelCommand uses its wireId argument.
                    new DisconnectHarnessPinCommand(PinId, CoreCanvasObjectId).Execute(modelEditHandler);
                }
            }
            else if (SpliceId != Layer2Id.Empty)
            {
                // This is the same guard as in the pin case: a splice the wire was not joined to
                // produces no splice-side edit.
                if (wire.DisconnectSplice(SpliceId))
                {
                    new DisconnectHarnessSpliceCommand(SpliceId, CoreCanvasObjectId).Execute(modelEditHandler);
                }
            }
            else if (InlineSpliceId != Layer2Id.Empty)
            {
                if (wire.DisconnectInlineSplice(InlineSpliceId))
                {
                    new DisconnectHarnessInlineSpliceCommand(InlineSpliceId, CoreCanvasObjectId).Execute(modelEditHandler);
                }
            }
            else if (WireLabelId != Layer2Id.Empty)
            {
                // This pairs with DisconnectHarnessWireLabelCommand, which unlinks its own side
                // first and then calls CreateWithWireLabelId for the wire.
                if (wire.DisconnectWireLabel(WireLabelId))
                {
                    new DisconnectHarnessWireLabelCommand(WireLabelId, CoreCanvasObjectId).Execute(modelEditHandler);
                }
            }
            else if (ShieldId != Layer2Id.Empty)
            {
                if (wire.DisconnectShield(ShieldId))
                {
                    new DisconnectHarnessShieldCommand(ShieldId, CoreCanvasObjectId).Execute(modelEditHandler);
                }
            }
            else if (ShieldWithConnectionId != Layer2Id.Empty)
            {
                if (wire.DisconnectShieldWithConnection(ShieldWithConnectionId))
                {
                    new DisconnectHarnessShieldWithConnectionCommand(ShieldWithConnectionId, CoreCanvasObjectId).Execute(modelEditHandler);
                }
            }
            else if (TwistId != Layer2Id.Empty)
            {
                if (wire.DisconnectTwist(TwistId))
                {
                    new DisconnectHarnessTwistCommand(TwistId, CoreCanvasObjectId).Execute(modelEditHandler);
                }
            }
            else if (NoConnectId != Layer2Id.Empty)
            {
                if (wire.DisconnectNoConnect(NoConnectId))
                {
                    new DisconnectHarnessNoConnectCommand(NoConnectId, CoreCanvasObjectId).Execute(modelEditHandler);
                }
            }
            else if (CableId != Layer2Id.Empty)
            {
                if (wire.DisconnectCable(CableId))
                {
                    new DisconnectHarnessCableCommand(CableId, CoreCanvasObjectId).Execute(modelEditHandler);
                }
            }
            else if (WireBreakId != Layer2Id.Empty)
            {
                // Wire break is the last single-target case. If every id is Empty, control falls
                // through to the disconnect-all branch below.
                if (wire.DisconnectWireBreak(WireBreakId))
                {
                    new DisconnectHarnessWireBreakCommand(WireBreakId, CoreCanvasObjectId).Execute(modelEditHandler);
                }
            }
            else
            {
                // In the disconnect-all path, each Disconnect call on the wire returns the ids it
                // removed, and each id gets its target-side command along with this wire's id. A
                // wire with no pins yields an empty collection, and the loop does nothing.
                var pinIds = wire.DisconnectPins();
                foreach (var pinId in pinIds)
                {
                    new DisconnectHarnessPinCommand(pinId, CoreCanvasObjectId).Execute(modelEditHandler);
                }

                // The kinds are handled in the same order as the single-target checks above,
                // starting with pins and ending with wire breaks.
                var spliceIds = wire.DisconnectSplices();
                foreach (var spliceId in spliceIds)
                {
                    new DisconnectHarnessSpliceCommand(spliceId, CoreCanvasObjectId).Execute(modelEditHandler);
                }

                var inlineSpliceIds = wire.DisconnectInlineSplices();
                foreach (var inlineSpliceId in inlineSpliceIds)
                {
                    new DisconnectHarnessInlineSpliceCommand(inlineSpliceId, CoreCanvasObjectId).Execute(modelEditHandler);
                }

                // Each wire label unlinked here is passed to DisconnectHarnessWireLabelCommand
                // with this wire's id, so the label drops only its link to this wire.
                var wireLabelIds = wire.DisconnectWireLabels();
                foreach (var wireLabelId in wireLabelIds)
                {
                    new DisconnectHarnessWireLabelCommand(wireLabelId, CoreCanvasObjectId).Execute(modelEditHandler);
                }

                var shieldIds = wire.DisconnectShields();
                foreach (var shieldId in shieldIds)
                {
                    new DisconnectHarnessShieldCommand(shieldId, CoreCanvasObjectId).Execute(modelEditHandler);
                }

                var shieldWithConnectionIds = wire.DisconnectShieldsWithConnection();
                foreach (var shieldWithConnectionId in shieldWithConnectionIds)
                {
                    new DisconnectHarnessShieldWithConnectionCommand(shieldWithConnectionId, CoreCanvasObjectId).Execute(modelEditHandler);
                }

                var twistIds = wire.DisconnectTwists();
                foreach (var twistId in twistIds)
                {
                    new DisconnectHarnessTwistCommand(twistId, CoreCanvasObjectId).Execute(modelEditHandler);
                }

                var noConnectIds = wire.DisconnectNoConnects();
                foreach (var noConnectId in noConnectIds)
                {
                    new DisconnectHarnessNoConnectCommand(noConnectId, CoreCanvasObjectId).Execute(modelEditHandler);
                }

                var cableIds = wire.DisconnectCables();
                foreach (var cableId in cableIds)
                {
                    new DisconnectHarnessCableCommand(cableId, CoreCanvasObjectId).Execute(modelEditHandler);
                }

                // Wire breaks come last. When this loop ends, the wire has been asked to drop its
                // links of all ten kinds.
                var wireBreakIds = wire.DisconnectWireBreaks();
                foreach (var wireBreakId in wireBreakIds)
                {
                    new DisconnectHarnessWireBreakCommand(wireBreakId, CoreCanvasObjectId).Execute(modelEditHandler);
                }
            }
        }
        #endregion
    }
}
