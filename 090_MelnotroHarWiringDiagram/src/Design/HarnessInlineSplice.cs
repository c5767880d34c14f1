/*
 * Models an inline harness splice that adds an orientation, an inline location and at most one
 * processed inline wire to the base splice. ConnectInlineWire with isProcessedConnection false
 * first registers a wire in an unprocessed list. A later call with true can then make that wire
 * the single ConnectedInlineWireId. The disconnect methods act separately: one clears the
 * processed id, the others remove or drain registered wires.
 */
using System.Collections.Generic;
using System.Diagnostics;
using Melnotro.Har.Base.Design;
using Melnotro.Har.Base.Design.Interfaces;
using Melnotro.Har.WiringDiagram.DesignUtils.Interfaces;
using Melnotro.Sch.Base.Geometry;
using Melnotro.Sch.Interfaces.Objects.Harness;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.Layer2Base.Design.Interfaces;
using Melnotro.Sch.Layer2Base.Extensions;
using Rt_Schematic;

namespace Melnotro.Har.WiringDiagram.Design
{
    public sealed class HarnessInlineSplice : HarnessSplice, IHarnessInlineSplice
    {
        /// <summary>
        /// Wires registered and not yet removed; a wire must be here before it can become the
        /// processed connection.
        /// </summary>
        private List<Layer2Id> connectedInlineWiresIdsUnprocessed;

        public TRotationBy90 Orientation { get; }

        public Point InlineLocation { get; }

        public Layer2Id ConnectedInlineWireId { get; private set; }

        public IReadOnlyList<Layer2Id> ConnectedInlineWiresIdsUnprocessed => connectedInlineWiresIdsUnprocessed;

        protected override string DebuggerDisplay => $"HarnessInlineSplice {Location}-{InlineLocation} ({Id})";

        public HarnessInlineSplice(Layer2Id id, ISchDataHarnessSplice dataObject) : base(id, dataObject,
            THarnessSpliceStyle.eInline)
        {
            Orientation = dataObject.GetOrientation();
            InlineLocation = dataObject.GetInlineLocation();
            // Seeded straight from the data object, so this id need not be in the unprocessed
            // list.
            ConnectedInlineWireId = dataObject.IsConnectedToAnyInlineWire()
                ? new Layer2Id(dataObject.ConnectedInlineWireUniqueId)
                : Layer2Id.Empty;
            connectedInlineWiresIdsUnprocessed = new List<Layer2Id>();
        }

        public HarnessInlineSplice(HarnessInlineSplice harnessInlineSplice) : base(harnessInlineSplice)
        {
            Orientation = harnessInlineSplice.Orientation;
            InlineLocation = harnessInlineSplice.InlineLocation;
            ConnectedInlineWireId = harnessInlineSplice.ConnectedInlineWireId;
            // Copied so that registering wires on the copy leaves the source splice unchanged.
            connectedInlineWiresIdsUnprocessed = new List<Layer2Id>(harnessInlineSplice.connectedInlineWiresIdsUnprocessed);
        }

        public override void Accept(IObjectVisitor visitor)
        {
            if (visitor is IHarnessWiringDiagramObjectsVisitor v)
            {
                v.Visit(this);
            }
        }

        /// <summary>
        /// Clears only the processed connection; registered wires stay in the unprocessed list.
        /// </summary>
        public void DisconnectInlineWire() => ConnectedInlineWireId = Layer2Id.Empty;

        public void ConnectInlineWire(Layer2Id inlineWireId, bool isProcessedConnection)
        {
            if (isProcessedConnection)
            {
                // Promotion needs prior registration: ConnectInlineWire(w, true) on a fresh splice
                // does nothing, while ConnectInlineWire(w, false) then ConnectInlineWire(w, true)
                // makes w the connected wire, replacing any earlier one.
                if (inlineWireId != ConnectedInlineWireId && connectedInlineWiresIdsUnprocessed.Contains(inlineWireId))
                {
                    ConnectedInlineWireId = inlineWireId;
                }
            }
            else
            {
                if (!connectedInlineWiresIdsUnprocessed.Contains(inlineWireId))
                {
                    connectedInlineWiresIdsUnprocessed.Add(inlineWireId);
                }
            }
        }

        public bool DisconnectInlineWire(Layer2Id inlineWireId)
        {
            // ConnectedInlineWireId is left as it is, even when it equals the removed id; returns
            // false if the id was not registered.
            return connectedInlineWiresIdsUnprocessed.Remove(inlineWireId);
        }

        public IReadOnlyList<Layer2Id> DisconnectInlineWires()
        {
            if (connectedInlineWiresIdsUnprocessed.Count == 0)
            {
                return EmptyConnectedObjectsIds;
            }

            // The live list is handed to the caller and replaced, so later registrations do not
            // change what the caller received.
            var ret = connectedInlineWiresIdsUnprocessed;
            connectedInlineWiresIdsUnprocessed = new List<Layer2Id>();
            return ret;
        }
    }
}
