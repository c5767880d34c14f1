/*
 * Models a harness no-connect marker at a single point, with a designator, parameters collected
 * from its data object, and attached wires. ConnectWire with isProcessedConnection false registers
 * a wire in the unprocessed list. A later call with true copies that wire into the processed list,
 * so processed ids are always a subset of registered ones. DisconnectWire drops one wire from both
 * lists; DisconnectWires empties both and returns what was registered.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Melnotro.Har.Base.Design;
using Melnotro.Har.Base.Design.Interfaces;
using Melnotro.Har.WiringDiagram.DesignUtils.Interfaces;
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.Base.Geometry;
using Melnotro.Sch.Interfaces.Objects.Harness;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.Layer2Base.Design.Interfaces;
using Melnotro.Sch.Layer2Base.Utils;

namespace Melnotro.Har.WiringDiagram.Design
{
    public class HarnessNoConnect : PlaceableObject, IHarnessNoConnect, IDesignatorOwner, IConnectLocations
    {
        private List<Layer2Id> connectedWiresIds;
        private List<Layer2Id> connectedWiresIdsUnprocessed;

        /// <summary>
        /// Hides the base property; yields null when the base data object is not a no-connect data
        /// object.
        /// </summary>
        public new ISchDataHarnessNoConnect DataObject => base.DataObject as ISchDataHarnessNoConnect;

        public string Designator { get; }

        public IReadOnlyList<IHarnessParameter> HarnessParameters { get; protected set; }

        public IReadOnlyList<Layer2Id> ConnectedWiresIds => connectedWiresIds;

        public IReadOnlyList<Layer2Id> ConnectedWiresIdsUnprocessed => connectedWiresIdsUnprocessed;

        protected override string DebuggerDisplay => $"HarnessNoConnect {Location} ({Id})";

        public HarnessNoConnect(Layer2Id id, ISchDataHarnessNoConnect dataObject) : base(id, dataObject)
        {
            Designator = dataObject.Designator;
            connectedWiresIds = new List<Layer2Id>();
            connectedWiresIdsUnprocessed = new List<Layer2Id>();

            // Each collected data parameter becomes a harness parameter owned by this marker;
            // ToList builds the list once, here.
            HarnessParameters = Layer1Utils.CollectParameters(dataObject,
                (id1, dataParameter) =>
                    new Melnotro.Har.Base.Design.HarnessParameter(id1, dataParameter, this)).ToList();
        }

        public HarnessNoConnect(HarnessNoConnect harnessNoConnect) : base(harnessNoConnect)
        {
            Designator = harnessNoConnect.Designator;
            connectedWiresIds = new List<Layer2Id>(harnessNoConnect.connectedWiresIds);
            connectedWiresIdsUnprocessed = new List<Layer2Id>(harnessNoConnect.connectedWiresIdsUnprocessed);
            // A new list holding the same parameter objects as the source.
            HarnessParameters = new List<IHarnessParameter>(harnessNoConnect.HarnessParameters);
        }

        public override void Accept(IObjectVisitor visitor)
        {
            if (visitor is IHarnessWiringDiagramObjectsVisitor v)
            {
                v.Visit(this);
            }
        }

        public void ConnectWire(Layer2Id wireId, bool isProcessedConnection)
        {
            if (isProcessedConnection)
            {
                // Promotion needs prior registration: ConnectWire(w, true) alone does nothing,
                // while ConnectWire(w, false) then ConnectWire(w, true) leaves w in both lists,
                // and repeating either call adds no duplicate.
                if (!connectedWiresIds.Contains(wireId) && connectedWiresIdsUnprocessed.Contains(wireId))
                {
                    connectedWiresIds.Add(wireId);
                }
            }
            else
            {
                if (!connectedWiresIdsUnprocessed.Contains(wireId))
                {
                    connectedWiresIdsUnprocessed.Add(wireId);
                }
            }
        }

        public bool DisconnectWire(Layer2Id wireId)
        {
            connectedWiresIds.Remove(wireId);
            // The result reports only whether the wire had been registered, not whether it had
            // been processed.
            return connectedWiresIdsUnprocessed.Remove(wireId);
        }

        public IReadOnlyList<Layer2Id> DisconnectWires()
        {
            if (connectedWiresIdsUnprocessed.Count == 0)
            {
                // With nothing registered, nothing can be processed either, so both lists are left
                // as they are.
                return EmptyConnectedObjectsIds;
            }

            connectedWiresIds = new List<Layer2Id>();
            var ret = connectedWiresIdsUnprocessed;
            connectedWiresIdsUnprocessed = new List<Layer2Id>();
            return ret;
        }

        public IEnumerable<(Layer2Id, Point)> GetConnectLocations()
        {
            // The marker's only connection point is its own location under its own id.
            return (Id, Location).ToSingleItemSequence();
        }
    }
}
